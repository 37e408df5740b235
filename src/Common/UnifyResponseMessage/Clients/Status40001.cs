/*
 * Passes the fixed code 40001 and text 系统繁忙，请稍后重试 (system busy, retry later) with the data to
 * ResponseMessage.
 */
namespace DockingDataCenter.Common.UnifyResponseMessage.Clients.Status40001
{
    /// <summary>
    /// 40001：系统繁忙，请稍后重试
    /// </summary>
    public class Status40001<TEntity> : ResponseMessage<TEntity>
    {
        public Status40001(TEntity data) : base("40001", "系统繁忙，请稍后重试", data)
        {
        }
    }
}
