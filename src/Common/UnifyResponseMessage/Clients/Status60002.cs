/*
 * Passes the fixed code 60002 and text 外部接口调用异常 (external interface call error) with the data to
 * ResponseMessage.
 */
namespace DockingDataCenter.Common.UnifyResponseMessage.Clients.Status60002
{
    /// <summary>
    /// 60002：外部接口调用异常
    /// </summary>
    public class Status60002<TEntity> : ResponseMessage<TEntity>
    {
        public Status60002(TEntity data) : base("60002", "外部接口调用异常", data)
        {
        }
    }
}
