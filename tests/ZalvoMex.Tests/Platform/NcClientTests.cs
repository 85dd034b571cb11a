using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Formula.Data.Models;
using Formula.Services.Platform.Services;
using Formula.Services.Platform.Sts.Data;
using NcStsServer;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalvoMex.Infrastructure;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.Platform
{
    /// <summary>
    /// The platform client as the sign-in makes it (the program's NcClientFactory on its gates),
    /// against the gateway and STS stand-ins on 127.0.0.1.
    /// </summary>
    public class NcClientTests
    {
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
            using (var start = new ProgramStart(new JObject { ["apiGate"] = new JObject { ["host"] = server.BaseUri, ["port"] = server.Port } }).Start())
            using (var client = start.Get<INcClientFactory>().CreateNcClient(start.Get<ApiGate>(), start.Get<CliGate>()))
            {
                Assert.True(await client.HasRoleAsync("app-1", MyRoles.Admin, MyRoles.QA));
                Assert.False(await client.HasRoleAsync("app-1", MyRoles.VIP));
                Assert.Equal("/purple/v1.0/me/roles?app_id=app-1", server.Requests.First().PathAndQuery);
                Assert.Equal(3, await client.GetCartCountAsync());
                Assert.True(await client.ReserveInstallationAsync("L2M"));
                Assert.False(await client.ReserveInstallationAsync("LM"));

                // Not signed in to the STS: no token, and no failure.
                Assert.Equal(string.Empty, await client.GetTokenOrEmptyAsync("app-1"));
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
                Assert.True(SpinWait.SpinUntil(() => !user.IsLogged, 20000));
            }
        }
    }
}
