/*
 * Passes the fixed code 60004 and text 接口地址无效 (interface address invalid) with the data to
 * ResponseMessage.
 */
namespace DockingDataCenter.Common.UnifyResponseMessage.Clients.Status60004
{
    /// <summary>
    /// 60004：接口地址无效
    /// </summary>
    public class Status60004<TEntity> : ResponseMessage<TEntity>
    {
        public Status60004(TEntity data) : base("60004", "接口地址无效", data)
        {
        }
    }
}
