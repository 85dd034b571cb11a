using System.Threading.Tasks;
using Formula.Services.Platform.Services;
using NcStsServer;
using Newtonsoft.Json;
using Xunit;
using ZalvoMex.Services.SignIn;
using ZalvoMex.Tests.ViewCore;

namespace ZalvoMex.Tests.SignIn2
{
    /// <summary>
    /// The sign-in provider's token sign-in through the CLI gate, against the STS stand-in on 127.0.0.1.
    /// </summary>
    public class SignInProviderTests
    {
        [Fact]
        public async Task Cli_gate_sign_in_gives_the_login_or_the_gate_error()
        {
            using (var server = new StsServer("token-1", "user-9"))
            {
                var config = JsonConvert.DeserializeObject<Formula.Data.Launcher.LauncherAppConfig>(
                    "{\"CliGate\":{\"Host\":\"127.0.0.1\",\"Port\":" + server.Port + "},\"ApiGate\":{\"Host\":\"http://127.0.0.1:" + server.Port + "\",\"Port\":" + server.Port + "}}");
                var logHandler = new RecordingLogHandler();
                using (var cliGate = new CliGate(logHandler, config.CliGate, "app-1", "7", timeoutSeconds: 30))
                {
                    var provider = new SignInProvider(new ApiGate(logHandler, config.ApiGate, "app-1", timeoutSeconds: 10), cliGate, logHandler);

                    var rejected = await provider.SignInToCliGateAsync("stale-token");
                    Assert.False(rejected.IsSuccess);
                    Assert.Equal(20001, rejected.Error);

                    var signedIn = await provider.SignInToCliGateAsync("token-1");
                    Assert.True(signedIn.IsSuccess);
                    Assert.Equal("user-9", cliGate.UserId);
                }
            }
        }
    }
}
