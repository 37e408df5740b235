/*
 * Passes the fixed code 10002 and text 参数为空 (parameter empty) with the caller's data to
 * ResponseMessage.
 */
namespace DockingDataCenter.Common.UnifyResponseMessage.Clients.Status10002
{
    /// <summary>
    /// 10002：参数为空
    /// </summary>
    public class Status10002<TEntity> : ResponseMessage<TEntity>
    {
        public Status10002(TEntity data) : base("10002", "参数为空", data)
        {
        }
    }
}
