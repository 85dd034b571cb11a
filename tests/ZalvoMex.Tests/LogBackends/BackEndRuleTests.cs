using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Formula.AppsFlyer;
using Formula.Data.Launcher;
using Formula.Infrastructure.MapLogging;
using Formula.Infrastructure.MapLogging.Models;
using Formula.Services.Platform.Services;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.LogBackends
{
    // AppsFlyerService.EventsHost is process-wide.
    [Collection(nameof(S3EndpointCollection))]
    public class BackEndRuleTests
    {
        [Fact]
        public async Task AppsFlyer_sends_first_open_until_two_launches_were_accepted_and_signs_each_body()
        {
            var root = @"Software\ZalvoMexTests\" + Guid.NewGuid().ToString("N");
            var status = 200;
            using (var server = new LocalHttpServer(r => (status, "")))
            {
                AppsFlyerService.EventsHost = server.BaseUri;
                try
                {
                    var service = new AppsFlyerService("1.0", root, "wifi");
                    foreach (var accepted in new[] { 200, 202, 202, 202 })
                    {
                        status = accepted;
                        await service.StartAsync("dev-key", "af-app", "pkg");
                        Assert.Equal(accepted == 202, service.IsStarted);
                        service.Stop();
                    }

                    await service.StartAsync("dev-key", "af-app", "pkg");
                    var sent = await service.SendLogEventAsync("af_event", "KR", new JObject { ["level"] = 3 });
                    Assert.True(sent.IsSuccess);
                }
                finally
                {
                    AppsFlyerService.EventsHost = "https://events.appsflyer.com";
                    Registry.LocalMachine.DeleteSubKeyTree(root, false);
                }

                var requests = server.Requests.ToArray();
                Assert.Equal(new[] { "first_open", "first_open", "first_open", "session", "session", "inapp" },
                             requests.Select(r => r.PathAndQuery.Split('/')[3]));
                Assert.All(requests, r => Assert.EndsWith("/nativepc/af-app", r.PathAndQuery));
                var last = requests.Last();
                using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes("dev-key")))
                {
                    var token = BitConverter.ToString(hmac.ComputeHash(Encoding.UTF8.GetBytes(last.Body))).Replace("-", "").ToLower();
                    Assert.Equal(token, last.Headers["Authorization"]);
                }

                var body = JObject.Parse(last.Body);
                // The caller's parameters are merged over the defaults, which carry the started session.
                var parameters = body["event_custom_parameters"];
                Assert.Equal(3, (int)parameters["level"]);
                Assert.Equal("KR", (string)parameters["country_code"]);
                Assert.True(Guid.TryParse((string)parameters["session_id"], out _));
            }
        }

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
