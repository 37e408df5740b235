using DeveloperSharp.Framework.QueryEngine;
using DockingDataCenter.Common;
using Microsoft.AspNetCore.Mvc;

namespace DockingDataCenter.Controllers
{
    /// <summary>
    /// 数据标准维护
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    public class DataNormalizationController : ControllerBase
    {
        private readonly IDataAccess _dataAccess = null;

        public DataNormalizationController(IDataAccess dataAccess)
        {
            _dataAccess = dataAccess ?? throw new ArgumentNullException(nameof(dataAccess));
        }

        /// <summary>
        /// 获取现在使用的标准类型
        /// </summary>
        [HttpGet("/DataReady/Type")]
        public ActionResult<UnifyResponseMessage.ResponseMessage<List<DataCenterReady>>> GetReadyType()
        {
            var sql = "SELECT Id, Name, Rank, Level, Remark, IsCurrent FROM DockingDataCenter.dbo.T_DataCenter_Ready ORDER BY Rank";

            var query = _dataAccess.SqlExecute<DataCenterReady>(sql).ToList();

            UnifyResponseMessage.UnifyResponseMessage<List<DataCenterReady>> unifyResponse = new(query, "1", true);

            return Ok(unifyResponse.CreateResponseMessage());
        }

        /// <summary>
        /// 设置当前使用的标准类型
        /// </summary>
        [HttpPost("/DataReady/Set/{id}")]
        public ActionResult<UnifyResponseMessage.ResponseMessage<object>> SetCurrentReadyType([FromRoute] string id)
        {
            var sql = "UPDATE T_DataCenter_Ready SET IsCurrent = CASE WHEN Id = '" + EscapeSql(id) + "' THEN '1' ELSE '0' END";

            _dataAccess.SqlExecuteNonQuery(sql);

            UnifyResponseMessage.UnifyResponseMessage<object> unifyResponse = new(null, "1", true);

            return Ok(unifyResponse.CreateResponseMessage());
        }

        /// <summary>
        /// 获取当前标准类型下的二级节点
        /// </summary>
        [HttpGet("/DataLoad/TreeSecondNodes")]
        public ActionResult<UnifyResponseMessage.ResponseMessage<object>> TreeSecondNodes()
        {
            var sql = "SELECT Id, ParentId, Name AS Label, Id AS Value, Rank, null AS Children FROM T_DataCenter_DataCode " +
                "WHERE ParentId = (SELECT TOP 1 Id FROM T_DataCenter_Ready WHERE IsCurrent = '1') ORDER BY Rank";

            var query = _dataAccess.SqlExecute<TreeNode>(sql).ToList();

            UnifyResponseMessage.UnifyResponseMessage<object> unifyResponse = new(query, "1", true);

            return Ok(unifyResponse.CreateResponseMessage());
        }

        /// <summary>
        /// 获取指定数据编码下的三级节点
        /// </summary>
        [HttpGet("/DataLoad/TreeThirdNodes/{dataCodeId}")]
        public ActionResult<UnifyResponseMessage.ResponseMessage<object>> TreeThirdNodes([FromRoute] string dataCodeId)
        {
            var sql = "SELECT Id, ParentId, Name AS Label, Id AS Value, Rank, null AS Children FROM T_DataCenter_DataCode_item WHERE DataCodeId = '" + EscapeSql(dataCodeId) + "'"
                + "ORDER BY Rank";

            var query = _dataAccess.SqlExecute<TreeNode>(sql).ToList();

            UnifyResponseMessage.UnifyResponseMessage<object> unifyResponse = new(query, "1", true);

            return Ok(unifyResponse.CreateResponseMessage());
        }

        /// <summary>
        /// 更新数据项名称
        /// </summary>
        [HttpPost("/DataLoad/Update")]
        public ActionResult<UnifyResponseMessage.ResponseMessage<object>> DataLoadUpdate([FromQuery] string dataCodeId,
            [FromQuery] string id, [FromQuery] string label)
        {
            var sql = $"UPDATE T_DataCenter_DataCode_item SET Name = '{EscapeSql(label)}' WHERE id = '{EscapeSql(id)}' AND DataCodeId = '{EscapeSql(dataCodeId)}'";

            _dataAccess.SqlExecuteNonQuery(sql);

            UnifyResponseMessage.UnifyResponseMessage<object> unifyResponse = new(null, "1", true);

            return Ok(unifyResponse.CreateResponseMessage());
        }

        private static string? EscapeSql(string? value) => value?.Replace("'", "''");
    }

    public record DataCenterReady
    {
        /// <summary>
        /// 编号
        /// </summary>
        public string? Id { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string? Name { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int Rank { get; set; }

        /// <summary>
        /// 级别
        /// </summary>
        public string? Level { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string? Remark { get; set; }

        /// <summary>
        /// 是否当前使用
        /// </summary>
        public string? IsCurrent { get; set; }
    }

    public record TreeNode
    {
        /// <summary>
        /// 编号
        /// </summary>
        /// <returns></returns>
        public string? Id { get; set; }

        /// <summary>
        /// 父级编号
        /// </summary>
        /// <returns></returns>
        public string? ParentId { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        /// <returns></returns>
        public string? Label { get; set; }

        /// <summary>
        /// 值
        /// </summary>
        /// <returns></returns>
        public string? Value { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        /// <returns></returns>
        public int Rank { get; set; }

        /// <summary>
        /// 接口地址
        /// </summary>
        public string? Api { get; set; }

        /// <summary>
        /// 下级
        /// </summary>
        public List<TreeNode>? Children { get; set; }
    }
}
