/*
 * Checks that ResponseMessageFactory maps every listed code to a message with that code, non-blank
 * text and the very data object passed. It also checks that unknown or null codes give null. A
 * last test confirms that the app's Swagger document lists exactly its eight endpoint paths.
 */
using System.Net.Http.Json;
using System.Text.Json;
using DockingDataCenter.Common.UnifyResponseMessage;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

namespace DockingDataCenter.Tests
{
    public class ResponseMessageFactoryTests
    {
        [Theory]
        [InlineData("1"), InlineData("10001"), InlineData("10002"), InlineData("10003"), InlineData("10004")]
        [InlineData("20001"), InlineData("20002"), InlineData("20003"), InlineData("20004"), InlineData("40001")]
        [InlineData("50001"), InlineData("50002"), InlineData("50003"), InlineData("50004")]
        [InlineData("60001"), InlineData("60002"), InlineData("60003"), InlineData("60004"), InlineData("60005"), InlineData("60006")]
        [InlineData("70001"), InlineData("70002"), InlineData("70003")]
        public void EachCodeGivesItsMessageWithTheData(string state)
        {
            var data = new List<string> { "a" };

            var message = ResponseMessageFactory<List<string>>.CreateResponseStatus(state, data);

            Assert.Equal(state, message.State);
            Assert.False(string.IsNullOrWhiteSpace(message.Message));
            // Assert.Same shows the factory hands on the object it was given, not a copy.
            Assert.Same(data, message.Data);
        }

        [Fact]
        public void NullDataAndUnknownCodes()
        {
            // Null data still yields a message carrying the code.
            var success = ResponseMessageFactory<object>.CreateResponseStatus("1", null!);
            Assert.Equal("1", success.State);
            Assert.Null(success.Data);

            Assert.Equal("50001", ResponseMessageFactory<object>.CreateResponseStatus("50001", null!).State);

            // Codes match as exact strings: "01" gives null even though it equals 1 as a number,
            // and a null code also gives null rather than throwing.
            Assert.Null(ResponseMessageFactory<object>.CreateResponseStatus("01", "x"));
            Assert.Null(ResponseMessageFactory<object>.CreateResponseStatus(null!, "x"));
            // Through UnifyResponseMessage an unknown code also ends in null, and no Success is
            // set.
            Assert.Null(new UnifyResponseMessage<object>("x", "99999", true).CreateResponseMessage());
        }

        [Fact]
        public async Task SwaggerListsTheEightEndpoints()
        {
            using var factory = new WebApplicationFactory<Program>();

            var document = await factory.CreateClient().GetFromJsonAsync<JsonElement>("/swagger/v1/swagger.json");

            // The paths are sorted so the check does not depend on the order in which the document
            // lists them.
            var paths = document.GetProperty("paths").EnumerateObject().Select(p => p.Name).OrderBy(p => p);
            Assert.Equal(new[]
            {
                "/DataLoad/TreeSecondNodes", "/DataLoad/TreeThirdNodes/{dataCodeId}", "/DataLoad/Update",
                "/DataReady/Set/{id}", "/DataReady/Type",
                "/InterfaceServer/All", "/InterfaceServer/RequestURL", "/InterfaceServer/UpdateURL"
            }, paths, StringComparer.Ordinal);
        }
    }
}
