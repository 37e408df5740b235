/*
 * Passes the fixed code 70003 and text 访问令牌无效 (access token invalid) with the caller's data to
 * ResponseMessage.
 */
namespace DockingDataCenter.Common.UnifyResponseMessage.Clients.Status70003
{
    /// <summary>
    /// 70003：访问令牌无效
    /// </summary>
    public class Status70003<TEntity> : ResponseMessage<TEntity>
    {
        public Status70003(TEntity data) : base("70003", "访问令牌无效", data)
        {
        }
    }
}
