using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Formula.Data.Launcher;
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Services;
using Formula.Services.Platform.Sts;
using Formula.Services.Platform.Sts.Reply;
using Formula.Services.Platform.Sts.Data;
using NcStsServer;
using Newtonsoft.Json;
using Xunit;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.Platform
{
    /// <summary>
    /// CliGate's app and push tokens against the STS stand-in on 127.0.0.1, reached through LauncherAppConfig.CliGate.
    /// </summary>
    public class CliGateTests
    {
        private static CliGate Create(StsServer server)
        {
            var config = JsonConvert.DeserializeObject<LauncherAppConfig>("{\"CliGate\":{\"Host\":\"127.0.0.1\",\"Port\":" + server.Port + "}}");
            return new CliGate(ProgramLog.Handler, config.CliGate, "app-1", "7", timeoutSeconds: 30);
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
                    // Before any sign-in there is no socket: no token.
                    Assert.Equal(string.Empty, await cliGate.RequestTokenAsync("app-1"));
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
        public void A_reply_part_with_or_without_a_phase_number_is_read()
        {
            var pending = new Dictionary<long, StsMessageContext> { [7] = new StsMessageContext(StsMessageType.RequestAuthLoginTokenStart, new TaskCompletionSource<ReplyMessage>()) };
            new StsMessageDispatcher().ProcessMessage("STS/1.0 200 OK\r\ns:7r2\r\nl:0\r\n\r\nSTS/1.0 200 OK\r\ns:7r\r\nl:0\r\n\r\n", pending, out var messages);

            Assert.Equal(new[] { 2, 0 }, messages.Select(m => ((StsMessage)m).TransactionPhase));
            Assert.All(messages, m => Assert.Equal(StsMessageType.RequestAuthLoginTokenStart, ((StsMessage)m).MessageType));
        }

        [Fact]
        public async Task A_connection_the_server_closes_asks_for_a_new_sign_in()
        {
            using (var server = new StsServer("token-1", "user-9"))
            using (var cliGate = Create(server))
            {
                var asked = new TaskCompletionSource<bool>();
                cliGate.NeedReconnection += (s, e) => asked.TrySetResult(true);
                Assert.Equal(ValidateResultStatus.SUCCESS, (await cliGate.TokenLoginAsync("token-1")).ValidateResultStatus);

                server.Dispose();

                Assert.Same(asked.Task, await Task.WhenAny(asked.Task, Task.Delay(20000)));
            }
        }
    }
}
