/*
 * Maps a status code given as text, plus a payload, to a ResponseMessage<TEntity> by building the
 * Status… type whose name matches that code and passing the payload to its constructor. The
 * concrete type is picked only by an exact string match in one switch. A null payload with code
 * "1" is handled by an early branch before the switch is reached. Codes with no case, including a
 * null code, produce a null reference rather than an exception, so callers must check the result.
 * The class is static and generic and keeps no state, so each TEntity gets its own closed type and
 * calls don't affect one another.
 */
using DockingDataCenter.Common.UnifyResponseMessage.Clients;
using DockingDataCenter.Common.UnifyResponseMessage.Clients.Status10001;
using DockingDataCenter.Common.UnifyResponseMessage.Clients.Status10002;
using DockingDataCenter.Common.UnifyResponseMessage.Clients.Status10003;
using DockingDataCenter.Common.UnifyResponseMessage.Clients.Status10004;
using DockingDataCenter.Common.UnifyResponseMessage.Clients.Status1;
using DockingDataCenter.Common.UnifyResponseMessage.Clients.Status20001;
using DockingDataCenter.Common.UnifyResponseMessage.Clients.Status20002;
using DockingDataCenter.Common.UnifyResponseMessage.Clients.Status20003;
using DockingDataCenter.Common.UnifyResponseMessage.Clients.Status20004;
using DockingDataCenter.Common.UnifyResponseMessage.Clients.Status40001;
using DockingDataCenter.Common.UnifyResponseMessage.Clients.Status50001;
using DockingDataCenter.Common.UnifyResponseMessage.Clients.Status50002;
using DockingDataCenter.Common.UnifyResponseMessage.Clients.Status50003;
using DockingDataCenter.Common.UnifyResponseMessage.Clients.Status50004;
using DockingDataCenter.Common.UnifyResponseMessage.Clients.Status60001;
using DockingDataCenter.Common.UnifyResponseMessage.Clients.Status60002;
using DockingDataCenter.Common.UnifyResponseMessage.Clients.Status60003;
using DockingDataCenter.Common.UnifyResponseMessage.Clients.Status60004;
using DockingDataCenter.Common.UnifyResponseMessage.Clients.Status60005;
using DockingDataCenter.Common.UnifyResponseMessage.Clients.Status60006;
using DockingDataCenter.Common.UnifyResponseMessage.Clients.Status70001;
using DockingDataCenter.Common.UnifyResponseMessage.Clients.Status70002;
using DockingDataCenter.Common.UnifyResponseMessage.Clients.Status70003;

namespace DockingDataCenter.Common.UnifyResponseMessage
{
    // 统一响应消息的工厂类，泛型机制
    public static class ResponseMessageFactory<TEntity>
    {
        /// <summary>
        /// 创建统一响应消息对象
        /// </summary>
        /// <param name="state"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static ResponseMessage<TEntity> CreateResponseStatus(string state, TEntity data)
        {
            // Starting at null is what lets an unmatched code fall through the default branch to
            // the final return without any object being built.
            ResponseMessage<TEntity> responseMessage = null;

            // An unconstrained TEntity can be compared with null directly; for a
            // value-type TEntity this test is never true. A null payload with any other code still
            // goes through the switch.
            if (data == null && state == "1") // 前端传过来的不是空字符串，而是为null
            {
                // A null payload gets default(TEntity) directly.
                responseMessage = new Status1<TEntity>(default(TEntity));
                // Returning here means the switch's "1" case never sees a null reference-type
                // payload. It only gets non-null payloads or value-type payloads.
                return responseMessage;
            }

            // A C# switch on a string compares exact, case-sensitive content, so inputs such as "
            // 1" or "01" match no case. A null state also matches no case and lands in default.
            switch (state)
            {
                // Value-type payloads always arrive here, because the null test above is never
                // true for them. For example, CreateResponseStatus("1", 5) with TEntity int builds
                // a Status1 that holds 5.
                case "1":
                    responseMessage = new Status1<TEntity>(data);
                    break;
                // Every case from here on passes data through unchanged, null included. For
                // example, ("10001", null) builds a Status10001 that holds null. Supporting a new
                // code takes both a new case and a using directive for its namespace at the top of
                // the file.
                case "10001":
                    responseMessage = new Status10001<TEntity>(data);
                    break;
                case "10002":
                    responseMessage = new Status10002<TEntity>(data);
                    break;
                case "10003":
                    responseMessage = new Status10003<TEntity>(data);
                    break;
                case "10004":
                    responseMessage = new Status10004<TEntity>(data);
                    break;
                case "20001":
                    responseMessage = new Status20001<TEntity>(data);
                    break;
                case "20002":
                    responseMessage = new Status20002<TEntity>(data);
                    break;
                case "20003":
                    responseMessage = new Status20003<TEntity>(data);
                    break;
                case "20004":
                    responseMessage = new Status20004<TEntity>(data);
                    break;
                case "40001":
                    responseMessage = new Status40001<TEntity>(data);
                    break;
                case "50001":
                    responseMessage = new Status50001<TEntity>(data);
                    break;
                case "50002":
                    responseMessage = new Status50002<TEntity>(data);
                    break;
                case "50003":
                    responseMessage = new Status50003<TEntity>(data);
                    break;
                case "50004":
                    responseMessage = new Status50004<TEntity>(data);
                    break;
                case "60001":
                    responseMessage = new Status60001<TEntity>(data);
                    break;
                case "60002":
                    responseMessage = new Status60002<TEntity>(data);
                    break;
                case "60003":
                    responseMessage = new Status60003<TEntity>(data);
                    break;
                case "60004":
                    responseMessage = new Status60004<TEntity>(data);
                    break;
                case "60005":
                    responseMessage = new Status60005<TEntity>(data);
                    break;
                case "60006":
                    responseMessage = new Status60006<TEntity>(data);
                    break;
                case "70001":
                    responseMessage = new Status70001<TEntity>(data);
                    break;
                case "70002":
                    responseMessage = new Status70002<TEntity>(data);
                    break;
                case "70003":
                    responseMessage = new Status70003<TEntity>(data);
                    break;
                // An unlisted code leaves responseMessage at its initial null. For example,
                // "30001" has no case, so the method returns null.
                default:
                    break;
            }

            // The result is null only when the state matched none of the listed cases. Callers
            // should test for null before reading members of the returned message.
            return responseMessage;
        }
    }
}
