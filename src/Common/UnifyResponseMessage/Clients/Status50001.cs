/*
 * Passes the fixed code 50001 and text 数据未找到 (data not found) with the caller's data to
 * ResponseMessage.
 */
namespace DockingDataCenter.Common.UnifyResponseMessage.Clients.Status50001
{
    /// <summary>
    /// 50001：数据未找到
    /// </summary>
    public class Status50001<TEntity> : ResponseMessage<TEntity>
    {
        public Status50001(TEntity data) : base("50001", "数据未找到", data)
        {
        }
    }
}
