using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Formula.Data.Launcher;
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Services;
using Formula.Services.Platform.Sts.Data;
using Formula.Services.Platform.Sts.Result;
using NcStsServer;
using Newtonsoft.Json;
using Xunit;
using ZalvoMex.Tests.ViewCore;

namespace ZalvoMex.Tests.Platform
{
    /// <summary>
    /// CliGate's token login, logout and kick against the STS stand-in on 127.0.0.1, reached through LauncherAppConfig.CliGate.
    /// </summary>
    public class CliGateTests
    {
        private static CliGate Create(StsServer server)
        {
            var config = JsonConvert.DeserializeObject<LauncherAppConfig>("{\"CliGate\":{\"Host\":\"127.0.0.1\",\"Port\":" + server.Port + "}}");
            return new CliGate(new RecordingLogHandler(), config.CliGate, "app-1", "7", timeoutSeconds: 30);
        }

        private static async Task WaitForAsync(Func<bool> condition)
        {
            for (var i = 0; i < 150 && !condition(); i++) await Task.Delay(100);
        }

        [Fact]
        public async Task TokenLogin_Logout_AndKick()
        {
            using (var server = new StsServer("token-1", "user-9"))
            using (var cliGate = Create(server))
            {
                var result = await cliGate.TokenLoginAsync("token-1");
                Assert.Equal(ValidateResultStatus.SUCCESS, result.ValidateResultStatus);
                Assert.Equal("user-9", cliGate.UserId);
                Assert.True(cliGate.IsAuthenticated);

                cliGate.Logout();
                await WaitForAsync(() => !cliGate.IsAuthenticated);
                Assert.Contains("Auth/LogoutMyClient", server.Requests);
                Assert.False(cliGate.IsAuthenticated);
                Assert.Null(cliGate.UserId);

                var kicked = new TaskCompletionSource<KickReason>();
                cliGate.Kicked += (s, reason) => kicked.TrySetResult(reason);
                server.Kick((int)KickReason.DoubleLogin);
                Assert.Same(kicked.Task, await Task.WhenAny(kicked.Task, Task.Delay(15000)));
                Assert.Equal(KickReason.DoubleLogin, await kicked.Task);
                Assert.False(cliGate.IsAuthenticated);
            }
        }

        [Fact]
        public async Task Signed_in_user_gets_an_app_token_that_signs_in_the_same_user_and_a_push_token()
        {
            using (var server = new StsServer("token-1", "user-9"))
            {
                server.AddUser("token-2", "user-7", "seven", 3, 4);
                string appToken;
                using (var cliGate = Create(server))
                {
                    var result = await cliGate.TokenLoginAsync("token-2");
                    Assert.Equal(("user-7", "seven"), (result.LoginResult.UserId, result.LoginResult.LoginName));
                    Assert.Equal(new[] { 3, 4 }, result.LoginResult.Roles);

                    appToken = await cliGate.RequestTokenAsync("app-1");
                    Assert.False(string.IsNullOrEmpty(appToken));

                    var push = (PushTokenResult)(await cliGate.GetPushTokenAsync("app-1")).Body;
                    Assert.False(string.IsNullOrEmpty(push.Token));
                    var again = (PushTokenResult)(await cliGate.GetPushTokenAsync("app-1", push.UpdateKey)).Body;
                    Assert.Equal(push.Token, again.Token);
                    var refreshed = (RefreshUpdateKeyResult)(await cliGate.RefreshUpdateKeyAsync(push.UpdateKey)).Body;
                    Assert.NotEqual(push.UpdateKey, refreshed.UpdateKey);
                }

                using (var cliGate = Create(server))
                {
                    Assert.Equal(ValidateResultStatus.SUCCESS, (await cliGate.TokenLoginAsync(appToken)).ValidateResultStatus);
                    Assert.Equal("user-7", cliGate.UserId);
                }
            }
        }

        [Fact]
        public async Task TokenLogin_RejectedToken_ReturnsServerError()
        {
            using (var server = new StsServer("token-1", "user-9"))
            using (var cliGate = Create(server))
            {
                var result = await cliGate.TokenLoginAsync("stale-token");
                Assert.Equal(ValidateResultStatus.ERROR, result.ValidateResultStatus);
                Assert.Equal(20001, result.ErrorResult.Error);
                Assert.False(cliGate.IsAuthenticated);
            }
        }
    }
}
