/*
 * Passes the fixed code 20004 and text 用户已存在 (user already exists) with the caller's data to
 * ResponseMessage.
 */
namespace DockingDataCenter.Common.UnifyResponseMessage.Clients.Status20004
{
    /// <summary>
    /// 20004：用户已存在
    /// </summary>
    public class Status20004<TEntity> : ResponseMessage<TEntity>
    {
        public Status20004(TEntity data) : base("20004", "用户已存在", data)
        {
        }
    }
}
