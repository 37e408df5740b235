/*
 * Passes the fixed code 60001 and text 内部接口调用异常 (internal interface call error) with the data to
 * ResponseMessage.
 */
namespace DockingDataCenter.Common.UnifyResponseMessage.Clients.Status60001
{
    /// <summary>
    /// 60001：内部接口调用异常
    /// </summary>
    public class Status60001<TEntity> : ResponseMessage<TEntity>
    {
        public Status60001(TEntity data) : base("60001", "内部接口调用异常", data)
        {
        }
    }
}
