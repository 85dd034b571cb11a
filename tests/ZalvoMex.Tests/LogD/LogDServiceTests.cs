using System.Linq;
using System.Threading.Tasks;
using Formula.Core.Handlers;
using Formula.Core.Helpers;
using Formula.Infrastructure.LogD;
using Formula.Infrastructure.LogD.Enums;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.LogD
{
    // TimeoutProvider.Current is process-wide and other tests change it, so this runs alone.
    [CollectionDefinition(nameof(LogDServiceTests), DisableParallelization = true)]
    public class LogDServiceCollection { }

    [Collection(nameof(LogDServiceTests))]
    public class LogDServiceTests
    {
        [Fact]
        public async Task Each_record_is_posted_to_logd_send_as_a_one_element_list_with_the_next_sequence()
        {
            var properties = new CorePropertyHandler();
            properties.InitProperties();
            var sid = properties.UserFlowSessionId;
            TimeoutProvider.SetTimeoutSeconds(10);
            using (var server = new LocalHttpServer(r => (200, "{}")))
            {
                using (var service = new LogDService(server.BaseUri, "device-1", "publisher-1", properties))
                {
                    await service.WriteLogAsync("KR", "user-1", EntityButtonType.TopMy, EntityActionType.Click, EntityPositionType.Empty);
                    properties.ClearProperties();
                    await service.WriteLogAsync(LogId.PPL_CDN_Start, actorGameCode: "game-1", dataNumber1: 5);
                    service.ResetSequence();
                    await service.WriteLogAsync("KR", "user-1", "depth", "button");
                }

                var requests = server.Requests.ToArray();
                Assert.Equal(3, requests.Length);
                Assert.All(requests, r =>
                {
                    Assert.Equal("POST", r.Method);
                    Assert.Equal("/logd/log/send", r.PathAndQuery);
                    Assert.Equal("publisher-1", r.Headers["X-Nc-Publisher"]);
                });
                Assert.Equal(sid, requests[0].Headers["X-PP-Sid"]);
                Assert.Null(requests[1].Headers["X-PP-Sid"]);

                var records = requests.Select(r => (JObject)JArray.Parse(r.Body).Single()).ToArray();
                Assert.Equal(new[] { 1, 2, 1 }, records.Select(x => (int)x["sequence"]));
                Assert.Equal(4001, (int)records[0]["logId"]);
                Assert.Equal("ButtonClicked", (string)records[0]["logName"]);
                Assert.Equal("device-1", (string)records[0]["actorMessage"]["deviceId"]);
                Assert.Equal("KR", (string)records[0]["actorMessage"]["string1"]);
                Assert.Equal("lc_top_my", (string)records[0]["entityMessage"]["roomName"]);
                Assert.Equal(4111, (int)records[1]["logId"]);
                Assert.Equal("game-1", (string)records[1]["actorMessage"]["gameCode"]);
                Assert.Equal(5, (int)records[1]["dataMessage"]["number1"]);
                Assert.Equal("button", (string)records[2]["entityMessage"]["roomName"]);
            }
        }
    }
}
