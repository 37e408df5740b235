/*
 * Keeps data, a status code and a success flag. On request, it asks ResponseMessageFactory for the
 * message of that code and stamps the stored flag onto it.
 */
namespace DockingDataCenter.Common.UnifyResponseMessage
{
    /// <summary>
    /// 统一响应消息的构造
    /// </summary>
    public class UnifyResponseMessage<TEntity>
    {
        private readonly TEntity _data;

        private readonly string _state;

        private readonly bool _success;

        public UnifyResponseMessage(TEntity data, string state, bool success)
        {
            _data = data;
            _state = state;
            _success = success;
        }

        /// <summary>
        /// 由工厂按状态码创建响应消息，未知状态码返回 null
        /// </summary>
        public ResponseMessage<TEntity> CreateResponseMessage()
        {
            var responseMessage = ResponseMessageFactory<TEntity>.CreateResponseStatus(_state, _data);

            if (responseMessage != null)
            {
                // The stored flag replaces whatever Success the factory gave, so a code of "1" can
                // still be sent with success false.
                responseMessage.Success = _success;
            }

            return responseMessage;
        }
    }
}
