/*
 * Passes the fixed code 50003 and text 数据已存在 (data already exists) with the caller's data to
 * ResponseMessage.
 */
namespace DockingDataCenter.Common.UnifyResponseMessage.Clients.Status50003
{
    /// <summary>
    /// 50003：数据已存在
    /// </summary>
    public class Status50003<TEntity> : ResponseMessage<TEntity>
    {
        public Status50003(TEntity data) : base("50003", "数据已存在", data)
        {
        }
    }
}
