/*
 * Passes the fixed code 70001 and text 无访问权限 (no access permission) with the caller's data to
 * ResponseMessage.
 */
namespace DockingDataCenter.Common.UnifyResponseMessage.Clients.Status70001
{
    /// <summary>
    /// 70001：无访问权限
    /// </summary>
    public class Status70001<TEntity> : ResponseMessage<TEntity>
    {
        public Status70001(TEntity data) : base("70001", "无访问权限", data)
        {
        }
    }
}
