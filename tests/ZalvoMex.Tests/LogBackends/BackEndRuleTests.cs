using System.Linq;
using System.Threading;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Handlers;
using Formula.Services.Log.Keys;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.LogBackends
{
    public class BackEndRuleTests
    {
        [Fact]
        public void Map_records_are_numbered_in_turn_and_a_refused_record_raises_MapSendError()
        {
            var refuse = false;
            using (var server = new LocalHttpServer(r => refuse ? (400, "{\"code\":7,\"message\":\"bad log\"}") : (200, "{}")))
            using (var start = new ProgramStart(new JObject { ["apiGate"] = new JObject { ["host"] = server.BaseUri, ["port"] = server.Port } }).Start())
            {
                // The map log the start joined on the program's API gate, written as a game's run writes it.
                var log = start.Get<ILogHandler>();
                string error = null;
                log.MapSendError += (s, e) => error = e;
                var records = server.Requests.Where(r => r.PathAndQuery == "/logs/v1.0/app-1/logs");

                log.WriteLog(LogKeys.RunGameStarted, LogType.Logger, MapType.Start);
                log.WriteLog(LogKeys.RunGameStarted, LogType.Logger, MapType.Start);
                Assert.True(SpinWait.SpinUntil(() => records.Count() == 2, 20000));
                refuse = true;
                log.WriteLog(LogKeys.RunGameStarted, LogType.Logger, MapType.Start);

                Assert.True(SpinWait.SpinUntil(() => error != null, 20000));
                Assert.Equal("Code: 7\r\nMessage: bad log", error);
                Assert.Equal(new[] { 1, 2, 3 }, records.Select(r => (int)JObject.Parse(r.Body)["log"].Single()["seq"]).OrderBy(x => x));
                Assert.StartsWith("Purple (app-1/1.0.0)", records.First().Headers["User-Agent"]);
            }
        }
    }
}
