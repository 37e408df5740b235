namespace DockingDataCenter.Common.UnifyResponseMessage
{
    /// <summary>
    /// 统一响应消息
    /// </summary>
    public class ResponseMessage<TEntity>
    {
        protected ResponseMessage(string state, string message, TEntity data)
        {
            State = state;
            Message = message;
            Data = data;
        }

        /// <summary>
        /// 状态码
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// 状态码对应的消息
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 是否成功
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// 数据
        /// </summary>
        public TEntity Data { get; set; }
    }
}
