/*
 * Passes the fixed code "1" and text 请求成功 (request succeeded) with the caller's data to
 * ResponseMessage.
 */
namespace DockingDataCenter.Common.UnifyResponseMessage.Clients.Status1
{
    /// <summary>
    /// 1：请求成功
    /// </summary>
    public class Status1<TEntity> : ResponseMessage<TEntity>
    {
        public Status1(TEntity data) : base("1", "请求成功", data)
        {
        }
    }
}
