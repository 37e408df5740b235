/*
 * Passes the fixed code 60006 and text 接口负载过高 (interface overloaded) with the caller's data to
 * ResponseMessage.
 */
namespace DockingDataCenter.Common.UnifyResponseMessage.Clients.Status60006
{
    /// <summary>
    /// 60006：接口负载过高
    /// </summary>
    public class Status60006<TEntity> : ResponseMessage<TEntity>
    {
        public Status60006(TEntity data) : base("60006", "接口负载过高", data)
        {
        }
    }
}
