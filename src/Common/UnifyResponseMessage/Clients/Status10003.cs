/*
 * Passes the fixed code 10003 and text 参数类型错误 (wrong parameter type) with the caller's data to
 * ResponseMessage.
 */
namespace DockingDataCenter.Common.UnifyResponseMessage.Clients.Status10003
{
    /// <summary>
    /// 10003：参数类型错误
    /// </summary>
    public class Status10003<TEntity> : ResponseMessage<TEntity>
    {
        public Status10003(TEntity data) : base("10003", "参数类型错误", data)
        {
        }
    }
}
