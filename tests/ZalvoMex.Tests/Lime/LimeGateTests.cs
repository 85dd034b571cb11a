using System;
using System.Linq;
using System.Threading.Tasks;
using Formula.Data.Launcher;
using Formula.Services.Lime;
using Xunit;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.Lime
{
    public class LimeGateTests
    {
        private static LimeApiServiceInfo Info(LocalHttpServer server) =>
            new LimeApiServiceInfo { Host = server.BaseUri, Port = server.Port, Version = "3" };

        [Fact]
        public async Task Login_keeps_the_authorization_that_refresh_and_logout_then_send()
        {
            using (var server = new LocalHttpServer(r => r.PathAndQuery == "/chat/user/getSubscriptionInfo"
                ? (200, "{\"subscriptionInfo\":{}}")
                : (200, "{\"subscriptionInfo\":{},\"feature\":{\"enableSubscribeTopic\":true}}")))
            {
                server.ResponseHeaders.Add("Authorization", "lime-session");

                var gate = await LimeGate.LoginAsync(Info(server), "\"authn-token\"", true);
                var before = gate.AuthResult.SubscriptionInfo;
                await gate.RefreshSubscriptionAsync();
                var logout = await gate.LogoutAsync();

                Assert.Equal("lime-session", gate.AuthResult.Authorization);
                Assert.True(gate.AuthResult.FeatureInfo.EnableSubscribeTopic);
                Assert.NotSame(before, gate.AuthResult.SubscriptionInfo);
                Assert.Equal(200, (int)logout.StatusCode);
                var requests = server.Requests.ToArray();
                Assert.Equal(new[] { "/chat/login/loginNGP", "/chat/user/getSubscriptionInfo", "/chat/logout/logoutNGP" }, requests.Select(r => r.PathAndQuery));
                Assert.Equal("authn-token", requests[0].Headers["Authorization"]);
                Assert.Contains("\"PC\"", requests[0].Body);
                Assert.All(requests.Skip(1), r => Assert.Equal("lime-session", r.Headers["Authorization"]));
                Assert.All(requests, r => Assert.Equal("3", r.Headers["Lime-API-Version"]));
            }
        }

        [Fact]
        public async Task A_status_other_than_200_throws_with_the_response()
        {
            using (var server = new LocalHttpServer(r => (204, null)))
            {
                var ex = await Assert.ThrowsAsync<LimeGateException>(() => LimeGate.LoginAsync(Info(server), "token", true));

                Assert.Equal(204, (int)ex.Response.StatusCode);
            }
        }
    }
}
