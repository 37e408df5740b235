/*
 * Passes the fixed code 50002 and text 数据有误 (data is wrong) with the caller's data to
 * ResponseMessage.
 */
namespace DockingDataCenter.Common.UnifyResponseMessage.Clients.Status50002
{
    /// <summary>
    /// 50002：数据有误
    /// </summary>
    public class Status50002<TEntity> : ResponseMessage<TEntity>
    {
        public Status50002(TEntity data) : base("50002", "数据有误", data)
        {
        }
    }
}
