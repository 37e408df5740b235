/*
 * Runs the web app in memory over HTTP against a SQLite file made for each test. xUnit builds a
 * new instance per test. The constructor therefore creates the tables from Schema.sql, seeds rows,
 * and points the app's write connection string at that file. Tests call endpoints through _client
 * and unwrap the envelope with Data. They read the file back with Query to see what was stored,
 * and Dispose deletes the file.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Data.Sqlite;
using Xunit;

namespace DockingDataCenter.Tests
{
    /// <summary>
    /// 每个测试在由 Schema.sql 建成的临时数据库上运行程序
    /// </summary>
    public sealed class EndpointTests : IDisposable
    {
        /// <summary>
        /// The random file name keeps tests apart. Pooling=False lets each connection really close
        /// the file, so File.Delete in Dispose is not blocked by a pooled handle.
        /// </summary>
        private readonly string _connectionString = $"Data Source={Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db")};Pooling=False";

        private readonly WebApplicationFactory<Program> _factory;

        private readonly HttpClient _client;

        public EndpointTests()
        {
            Execute(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Schema.sql")));
            // Interface rows go in as Id 2 then 1, so the list test sees ordering by Id rather
            // than by insertion, and row 2 has no URL. Type 2 is the only current type, and ranks
            // differ from Id order so that sorting by Rank shows.
            Execute("""
                INSERT INTO T_DataCenter_Interface (Id, JKMC, URL) VALUES (2, '人口库', NULL), (1, '法人库', 'http://old');
                INSERT INTO T_DataCenter_Ready (Id, Name, Rank, IsCurrent) VALUES (1, '国标', 2, '0'), (2, '行标', 1, '1'), (3, '地标', 3, '0');
                INSERT INTO T_DataCenter_DataCode (Id, ParentId, Name, Rank) VALUES (10, 1, '性别', 1), (11, 2, '民族', 2), (12, 2, '学历', 1);
                INSERT INTO T_DataCenter_DataCode_item (Id, ParentId, DataCodeId, Name, Rank) VALUES (100, 11, 11, '汉族', 2), (101, 11, 11, '回族', 1), (102, 12, 12, '本科', 1);
                """);
            // The override makes the app read and write the seeded file. It is in place before
            // CreateClient starts the server.
            _factory = new WebApplicationFactory<Program>().WithWebHostBuilder(b => b.UseSetting("ConnectionStrings:WriteConnectionString", _connectionString));
            _client = _factory.CreateClient();
        }

        [Fact]
        public async Task AllListsInterfacesById()
        {
            var data = await Data(_client.GetAsync("/InterfaceServer/All"));

            // Row 2's NULL URL reads as a null string, and null concatenates as empty, giving
            // "2|".
            Assert.Equal(new[] { "1|http://old", "2|" }, data.EnumerateArray().Select(r => r.GetProperty("id").GetString() + "|" + r.GetProperty("url").GetString()));
        }

        [Fact]
        public async Task UpdateURLStoresAndAnswersTheRow()
        {
            // The apostrophe checks that a quote is stored intact. Row 1 keeping its old URL shows
            // that only the given Id changes.
            var data = await Data(_client.PostAsync("/InterfaceServer/UpdateURL", Form(("id", "2"), ("url", "http://new/a'b"))));

            Assert.Equal("http://new/a'b", Query("SELECT URL FROM T_DataCenter_Interface WHERE Id = 2").Single());
            Assert.Equal("http://new/a'b", data.EnumerateArray().Single().GetProperty("url").GetString());
            Assert.Equal("http://old", Query("SELECT URL FROM T_DataCenter_Interface WHERE Id = 1").Single());
        }

        [Fact]
        public async Task RequestURLAnswersTheBodyOrNull()
        {
            // Port 0 lets the system pick a free port. The task accepts a single connection, reads
            // up to the blank line that ends the headers, and answers "pong" with Content-Length
            // 4. Since it accepts only once, the refused call must not reach it first.
            using var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var serve = Task.Run(async () =>
            {
                using var socket = await listener.AcceptTcpClientAsync();
                var stream = socket.GetStream();
                var buffer = new byte[4096];
                var request = "";
                while (!request.Contains("\r\n\r\n"))
                {
                    request += Encoding.ASCII.GetString(buffer, 0, await stream.ReadAsync(buffer));
                }

                await stream.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 4\r\nConnection: close\r\n\r\npong"));
            });
            Execute($"UPDATE T_DataCenter_Interface SET URL = 'http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}/' WHERE Id = 1");

            // Parsed by hand because Data demands state 1; an untrusted host should give state
            // 60003 with success false.
            var refused = JsonDocument.Parse(await (await _client.PostAsync("/InterfaceServer/RequestURL", Form(("id", "1")))).Content.ReadAsStringAsync()).RootElement;
            Assert.Equal("60003|False", refused.GetProperty("state").GetString() + "|" + refused.GetProperty("success").GetBoolean());

            var trusted = _factory.WithWebHostBuilder(b => b.UseSetting("InterfaceServer:TrustedHosts:0", "127.0.0.1")).CreateClient();
            Assert.Equal("pong", (await Data(trusted.PostAsync("/InterfaceServer/RequestURL", Form(("id", "1"))))).GetString());
            await serve;
            // Row 2 has no URL, so the call still succeeds but its data is JSON null.
            Assert.Equal(JsonValueKind.Null, (await Data(_client.PostAsync("/InterfaceServer/RequestURL", Form(("id", "2"))))).ValueKind);
        }

        [Fact]
        public async Task TypesAreOrderedByRank()
        {
            var data = await Data(_client.GetAsync("/DataReady/Type"));

            // Ranks 1, 2, 3 give this order; Id order would put 国标 first.
            Assert.Equal(new[] { "行标", "国标", "地标" }, data.EnumerateArray().Select(r => r.GetProperty("name").GetString()));
        }

        [Fact]
        public async Task SetLeavesOnlyTheChosenTypeCurrent()
        {
            // Choosing type 1 must also clear type 2, which was current in the seed.
            await Data(_client.PostAsync("/DataReady/Set/1", null));

            Assert.Equal(new[] { "1|1", "2|0", "3|0" }, Query("SELECT Id || '|' || IsCurrent FROM T_DataCenter_Ready ORDER BY Id"));
        }

        [Fact]
        public async Task SecondNodesFollowTheCurrentType()
        {
            // The current type 2 owns codes 11 and 12 with ranks 2 and 1, so 学历 comes first; after
            // Set/1 only code 10 is left.
            Assert.Equal(new[] { "学历", "民族" }, Labels(await Data(_client.GetAsync("/DataLoad/TreeSecondNodes"))));

            await Data(_client.PostAsync("/DataReady/Set/1", null));

            Assert.Equal(new[] { "性别" }, Labels(await Data(_client.GetAsync("/DataLoad/TreeSecondNodes"))));
        }

        [Fact]
        public async Task ThirdNodesOfOneCodeByRank()
        {
            var data = await Data(_client.GetAsync("/DataLoad/TreeThirdNodes/11"));

            // Item 101 has rank 1 and item 100 rank 2, so 回族 leads, and its value carries the Id
            // as a string.
            Assert.Equal(new[] { "回族", "汉族" }, Labels(data));
            Assert.Equal("101", data[0].GetProperty("value").GetString());
        }

        [Fact]
        public async Task UpdateRenamesOnlyTheItem()
        {
            await Data(_client.PostAsync("/DataLoad/Update?dataCodeId=11&id=100&label=" + Uri.EscapeDataString("汉"), null));
            // Item 102 belongs to code 12, so pairing it with dataCodeId 11 must leave its name
            // alone, even though the call still reports success.
            await Data(_client.PostAsync("/DataLoad/Update?dataCodeId=11&id=102&label=x", null));

            Assert.Equal(new[] { "汉", "回族", "本科" }, Query("SELECT Name FROM T_DataCenter_DataCode_item ORDER BY Id"));
        }

        public void Dispose()
        {
            _client.Dispose();
            _factory.Dispose();
            File.Delete(new SqliteConnectionStringBuilder(_connectionString).DataSource);
        }

        /// <summary>
        /// Fails the test unless the HTTP status is 2xx and the envelope has state "1" and success
        /// true, then returns its data element.
        /// </summary>
        private static async Task<JsonElement> Data(Task<HttpResponseMessage> call)
        {
            var response = await call;
            response.EnsureSuccessStatusCode();
            var message = JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;
            Assert.Equal("1", message.GetProperty("state").GetString());
            Assert.True(message.GetProperty("success").GetBoolean());
            return message.GetProperty("data");
        }

        private static IEnumerable<string?> Labels(JsonElement data) => data.EnumerateArray().Select(r => r.GetProperty("label").GetString());

        private static FormUrlEncodedContent Form(params (string Key, string Value)[] fields) =>
            new(fields.Select(f => new KeyValuePair<string, string>(f.Key, f.Value)));

        /// <summary>
        /// Each call opens its own connection. The multi-statement seed works because
        /// Microsoft.Data.Sqlite runs every statement in CommandText.
        /// </summary>
        private void Execute(string sql)
        {
            using var connection = new SqliteConnection(_connectionString);
            connection.Open();
            using var command = connection.CreateCommand();
            command.CommandText = sql;
            command.ExecuteNonQuery();
        }

        private List<string> Query(string sql)
        {
            using var connection = new SqliteConnection(_connectionString);
            connection.Open();
            using var command = connection.CreateCommand();
            command.CommandText = sql;
            using var reader = command.ExecuteReader();
            var values = new List<string>();
            while (reader.Read())
            {
                values.Add(reader.GetString(0));
            }

            return values;
        }
    }
}
