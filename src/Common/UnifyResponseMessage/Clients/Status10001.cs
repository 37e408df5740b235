/*
 * Passes the fixed code 10001 and text 参数无效 (invalid parameter) with the caller's data to
 * ResponseMessage.
 */
namespace DockingDataCenter.Common.UnifyResponseMessage.Clients.Status10001
{
    /// <summary>
    /// 10001：参数无效
    /// </summary>
    public class Status10001<TEntity> : ResponseMessage<TEntity>
    {
        public Status10001(TEntity data) : base("10001", "参数无效", data)
        {
        }
    }
}
