/*
 * Passes the fixed code 70002 and text 权限不足 (insufficient permission) with the caller's data to
 * ResponseMessage.
 */
namespace DockingDataCenter.Common.UnifyResponseMessage.Clients.Status70002
{
    /// <summary>
    /// 70002：权限不足
    /// </summary>
    public class Status70002<TEntity> : ResponseMessage<TEntity>
    {
        public Status70002(TEntity data) : base("70002", "权限不足", data)
        {
        }
    }
}
