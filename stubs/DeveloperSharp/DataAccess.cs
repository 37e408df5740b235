// 替身（stand-in）：DeveloperSharp 程序包在此处无法获取，本文件只提供本项目调用到的成员。
// SQL Server 在此处无法运行，数据改存于 SQLite 文件（经由 Microsoft.Data.Sqlite），
// 并把给定 SQL 中 SQLite 读法不同的三种 T-SQL 写法改写：库名.dbo. 前缀、ISNULL(、SELECT TOP n。
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace DeveloperSharp.Framework.QueryEngine
{
    /// <summary>
    /// 数据库类型
    /// </summary>
    public enum DatabaseType
    {
        SqlServer
    }

    /// <summary>
    /// 数据库连接信息
    /// </summary>
    public class DatabaseInfo
    {
        public DatabaseType DatabaseType { get; set; }

        public string? ConnectionString { get; set; }
    }

    /// <summary>
    /// 数据访问接口
    /// </summary>
    public interface IDataAccess
    {
        /// <summary>
        /// 查询，按列名（不分大小写）把每行映射到 T 的属性上
        /// </summary>
        IEnumerable<T> SqlExecute<T>(string sql) where T : new();

        /// <summary>
        /// 执行任意语句，返回其结果集
        /// </summary>
        DataTable SqlExecute(string sql);

        /// <summary>
        /// 执行语句，返回受影响的行数
        /// </summary>
        int SqlExecuteNonQuery(string sql);
    }

    /// <summary>
    /// 数据访问工厂
    /// </summary>
    public static class DataAccessFactory
    {
        public static IDataAccess Create(DatabaseInfo databaseInfo)
        {
            return new SqliteDataAccess(databaseInfo.ConnectionString);
        }
    }

    /// <summary>
    /// 以 SQLite 文件代替 SQL Server 的数据访问
    /// </summary>
    internal class SqliteDataAccess : IDataAccess
    {
        private readonly string? _connectionString;

        public SqliteDataAccess(string? connectionString)
        {
            _connectionString = connectionString;
        }

        public IEnumerable<T> SqlExecute<T>(string sql) where T : new()
        {
            var rows = new List<T>();
            var properties = typeof(T).GetProperties().Where(p => p.CanWrite).ToList();

            using var connection = Open();
            using var reader = Command(connection, sql).ExecuteReader();

            // 每列对应的属性只查一次
            var columns = Enumerable.Range(0, reader.FieldCount)
                .Select(i => properties.FirstOrDefault(p => string.Equals(p.Name, reader.GetName(i), StringComparison.OrdinalIgnoreCase)))
                .ToArray();
            while (reader.Read())
            {
                var row = new T();
                for (var i = 0; i < columns.Length; i++)
                {
                    var property = columns[i];
                    if (property == null || reader.IsDBNull(i))
                    {
                        continue;
                    }

                    var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                    property.SetValue(row, Convert.ChangeType(reader.GetValue(i), type, CultureInfo.InvariantCulture));
                }

                rows.Add(row);
            }

            return rows;
        }

        public DataTable SqlExecute(string sql)
        {
            var table = new DataTable();

            using var connection = Open();
            using var reader = Command(connection, sql).ExecuteReader();
            table.Load(reader);

            return table;
        }

        public int SqlExecuteNonQuery(string sql)
        {
            using var connection = Open();
            return Command(connection, sql).ExecuteNonQuery();
        }

        private SqliteConnection Open()
        {
            var connection = new SqliteConnection(_connectionString);
            connection.Open();
            return connection;
        }

        private static SqliteCommand Command(SqliteConnection connection, string sql)
        {
            var command = connection.CreateCommand();
            // Unlike DeveloperSharp, which runs the SQL as written on the configured database,
            // this stub runs it on SQLite after ToSqlite strips dbo prefixes and rewrites ISNULL
            // and SELECT TOP.
            command.CommandText = ToSqlite(sql);
            return command;
        }

        /// <summary>
        /// 把 SQLite 读法不同的 T-SQL 写法改写为 SQLite 的写法
        /// </summary>
        internal static string ToSqlite(string sql)
        {
            sql = Regex.Replace(sql, @"\b\w+\.dbo\.", "", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bISNULL\(", "IFNULL(", RegexOptions.IgnoreCase);

            Match top;
            while ((top = Regex.Match(sql, @"\bSELECT\s+TOP\s+(\d+)\s+", RegexOptions.IgnoreCase)).Success)
            {
                // 查询到所在括号闭合或语句结束为止，跳过字符串常量
                var end = top.Index + top.Length;
                for (var depth = 0; end < sql.Length; end++)
                {
                    if (sql[end] == '\'')
                    {
                        var close = sql.IndexOf('\'', end + 1);
                        end = close < 0 ? sql.Length - 1 : close;
                    }
                    else if (sql[end] == '(')
                    {
                        depth++;
                    }
                    else if (sql[end] == ')' && depth-- == 0)
                    {
                        break;
                    }
                }

                sql = sql[..top.Index] + "SELECT " + sql[(top.Index + top.Length)..end] + " LIMIT " + top.Groups[1].Value + sql[end..];
            }

            return sql;
        }
    }
}
