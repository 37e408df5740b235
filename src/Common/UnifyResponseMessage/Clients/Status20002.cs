/*
 * Passes the fixed code 20002 and text 账号不存在或密码错误 (no such account or wrong password) with the
 * data to ResponseMessage.
 */
namespace DockingDataCenter.Common.UnifyResponseMessage.Clients.Status20002
{
    /// <summary>
    /// 20002：账号不存在或密码错误
    /// </summary>
    public class Status20002<TEntity> : ResponseMessage<TEntity>
    {
        public Status20002(TEntity data) : base("20002", "账号不存在或密码错误", data)
        {
        }
    }
}
