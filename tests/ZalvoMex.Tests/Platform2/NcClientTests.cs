using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Formula.Data.Launcher;
using Formula.Data.Models;
using Formula.Services.Platform.Common;
using Formula.Services.Platform.Services;
using Formula.Services.Platform.Sts.Data;
using NcStsServer;
using Newtonsoft.Json;
using Xunit;
using ZalvoMex.Infrastructure;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.Platform2
{
    /// <summary>
    /// The platform client as the sign-in makes it (through NcClientFactory), against the gateway
    /// and STS stand-ins on 127.0.0.1.
    /// </summary>
    public class NcClientTests
    {
        private readonly Formula.Services.Log.Handlers.ILogHandler _log = ProgramLog.Handler;

        private static LauncherAppConfig Config(int apiPort, int stsPort) => JsonConvert.DeserializeObject<LauncherAppConfig>(
            "{\"ApiGate\":{\"Host\":\"http://127.0.0.1:" + apiPort + "\",\"Port\":" + apiPort + "},\"CliGate\":{\"Host\":\"127.0.0.1\",\"Port\":" + stsPort + "}}");

        private (ApiGate, CliGate) Gates(int apiPort, int stsPort)
        {
            var config = Config(apiPort, stsPort);
            var apiGate = new ApiGate(_log, config.ApiGate, "app-1", new ApiErrorHandler(_log), 5) { Session = "sess-1", UserId = "user-9" };
            return (apiGate, new CliGate(_log, config.CliGate, "app-1", "7", timeoutSeconds: 30));
        }

        [Fact]
        public async Task Roles_store_counts_and_reservations_go_through_the_api_gate()
        {
            var routes = new Dictionary<string, (int, string)>
            {
                ["GET /purple/v1.0/me/roles"] = (200, "[7,11]"),
                ["GET /purple/v1.0/store/pps/cart/count"] = (200, "{\"count\":3}"),
                ["POST /purple/v1.0/me/reserved_installations/L2M"] = (200, "{}"),
            };
            using (var server = new LocalHttpServer(r => routes.TryGetValue(r.Method + " " + r.PathAndQuery.Split('?')[0], out var answer) ? answer : (409, "{\"error\":1,\"text\":\"no\"}")))
            {
                var (apiGate, cliGate) = Gates(server.Port, LocalHttpServer.FreePort());
                using (var client = new NcClientFactory(null, _log).CreateNcClient(apiGate, cliGate))
                {
                    Assert.True(await client.HasRoleAsync("app-1", MyRoles.Admin, MyRoles.QA));
                    Assert.False(await client.HasRoleAsync("app-1", MyRoles.VIP));
                    Assert.Equal("/purple/v1.0/me/roles?app_id=app-1", server.Requests.First().PathAndQuery);
                    Assert.Equal(3, await client.GetCartCountAsync());
                    Assert.True(await client.ReserveInstallationAsync("L2M"));
                    Assert.False(await client.ReserveInstallationAsync("LM"));

                    var session = client.GetApiGateUserSession();
                    Assert.Equal(("user-9", "sess-1"), (session.UserId, session.SessionId));
                    // Not signed in to the STS: no token, and no failure.
                    Assert.False(client.IsLogged);
                    Assert.Equal(string.Empty, await client.GetTokenOrEmptyAsync("app-1"));
                }
            }
        }

        [Fact]
        public void The_sign_in_servers_kick_signs_the_user_out()
        {
            using (var sts = new StsServer("token-1", "user-9"))
            using (var start = new ProgramStart(sts: sts).Start())
            {
                var user = start.SignIn();
                Assert.True(user.IsLogged);

                sts.Kick((int)KickReason.DoubleLogin);
                Assert.True(SpinWait.SpinUntil(() => !user.IsLogged, 15000));
            }
        }
    }
}
