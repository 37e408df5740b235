/*
 * Passes the fixed code 20003 and text 账号已被禁用 (account disabled) with the caller's data to
 * ResponseMessage.
 */
namespace DockingDataCenter.Common.UnifyResponseMessage.Clients.Status20003
{
    /// <summary>
    /// 20003：账号已被禁用
    /// </summary>
    public class Status20003<TEntity> : ResponseMessage<TEntity>
    {
        public Status20003(TEntity data) : base("20003", "账号已被禁用", data)
        {
        }
    }
}
