/*
 * Passes the fixed code 20001 and text 用户未登录 (user not logged in) with the caller's data to
 * ResponseMessage.
 */
namespace DockingDataCenter.Common.UnifyResponseMessage.Clients.Status20001
{
    /// <summary>
    /// 20001：用户未登录
    /// </summary>
    public class Status20001<TEntity> : ResponseMessage<TEntity>
    {
        public Status20001(TEntity data) : base("20001", "用户未登录", data)
        {
        }
    }
}
