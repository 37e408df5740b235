/*
 * Passes the fixed code 10004 and text 参数缺失 (parameter missing) with the caller's data to
 * ResponseMessage.
 */
namespace DockingDataCenter.Common.UnifyResponseMessage.Clients.Status10004
{
    /// <summary>
    /// 10004：参数缺失
    /// </summary>
    public class Status10004<TEntity> : ResponseMessage<TEntity>
    {
        public Status10004(TEntity data) : base("10004", "参数缺失", data)
        {
        }
    }
}
