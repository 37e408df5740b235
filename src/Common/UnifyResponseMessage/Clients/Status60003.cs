/*
 * Passes the fixed code 60003 and text 接口禁止访问 (interface access forbidden) with the data to
 * ResponseMessage.
 */
namespace DockingDataCenter.Common.UnifyResponseMessage.Clients.Status60003
{
    /// <summary>
    /// 60003：接口禁止访问
    /// </summary>
    public class Status60003<TEntity> : ResponseMessage<TEntity>
    {
        public Status60003(TEntity data) : base("60003", "接口禁止访问", data)
        {
        }
    }
}
