/*
 * Passes the fixed code 60005 and text 接口请求超时 (interface request timed out) with the data to
 * ResponseMessage.
 */
namespace DockingDataCenter.Common.UnifyResponseMessage.Clients.Status60005
{
    /// <summary>
    /// 60005：接口请求超时
    /// </summary>
    public class Status60005<TEntity> : ResponseMessage<TEntity>
    {
        public Status60005(TEntity data) : base("60005", "接口请求超时", data)
        {
        }
    }
}
