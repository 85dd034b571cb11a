using System.Linq;
using System.Threading.Tasks;
using Formula.Data.Launcher;
using Formula.Infrastructure.MapLogging;
using Formula.Infrastructure.MapLogging.Models;
using Formula.Services.Platform.Services;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.LogBackends
{
    public class BackEndRuleTests
    {
        [Fact]
        public async Task Map_records_keep_numbering_across_sessions_and_a_refused_record_raises_MapSendError()
        {
            var refuse = false;
            using (var server = new LocalHttpServer(r => refuse ? (400, "{\"code\":7,\"message\":\"bad log\"}") : (200, "{}")))
            using (var logger = new MapLogger(new ApiGate(ProgramLog.Handler, new NcGatewayInfo { Host = "127.0.0.1:" + server.Port, Port = 80 }, "app-1", null, 5),
                                              "app-1", "device-1", "1.0"))
            {
                MapErrorResult error = null;
                logger.MapSendError += (s, e) => error = e;
                logger.Info.MacAddress = "00-11-22-33-44-55";

                await logger.WriteStartAsync();
                await logger.WriteCustomAsync(new MapCustomDetail("name", "category"), appGroupCode: "group-1");
                await logger.WriteEndAsync();
                refuse = true;
                await logger.WriteStartAsync();

                Assert.Equal(7, error.Code);
                Assert.Equal("bad log", error.Message);
                var records = server.Requests.Select(r => (JObject)JObject.Parse(r.Body)["log"].Single()).ToArray();
                Assert.All(server.Requests, r => Assert.Equal("/logs/v1.0/app-1/logs", r.PathAndQuery));
                Assert.Equal(new[] { 1, 2, 3, 4 }, records.Select(x => (int)x["seq"]));
                Assert.StartsWith("Purple (app-1/1.0)", server.Requests.First().Headers["User-Agent"]);
            }
        }
    }
}
