/*
 * Passes the fixed code 50004 and text 数据保存失败 (data save failed) with the caller's data to
 * ResponseMessage.
 */
namespace DockingDataCenter.Common.UnifyResponseMessage.Clients.Status50004
{
    /// <summary>
    /// 50004：数据保存失败
    /// </summary>
    public class Status50004<TEntity> : ResponseMessage<TEntity>
    {
        public Status50004(TEntity data) : base("50004", "数据保存失败", data)
        {
        }
    }
}
