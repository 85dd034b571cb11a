using System;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Autofac;
using Formula.Domain;
using Formula.Services.Platform.Services;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalvoMex.Infrastructure;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.Services.SignIn;
using ZalvoMex.Tests.Support;
using ZalvoMex.ViewModels;

namespace ZalvoMex.Tests.OtherScreens
{
    /// <summary>
    /// A game's EULA: its file named by the content service (a local listener), downloaded and
    /// shown; accepting it records the user's consent through the API gate.
    /// </summary>
    public class TermsTests
    {
        [Fact]
        public async Task The_eula_is_shown_and_accepted_and_an_app_with_no_eula_shows_the_failure()
        {
            LocalHttpServer server = null;
            server = new LocalHttpServer(r =>
                r.PathAndQuery.StartsWith("/conti-view/v1.0/contents/") && r.PathAndQuery.Contains("/eula?")
                    ? (200, new JObject
                      {
                          ["acceptLanguage"] = "en",
                          ["domAttribute"] = new JObject
                          {
                              ["jsonData"] = new JArray(new JObject { ["appGroupCodes"] = new JArray("L2M"), ["downloadUri"] = server.BaseUri + "/eula/{CountryCode}/l2m.txt", ["fileName"] = "l2m-eula-test.txt" }).ToString()
                          }
                      }.ToString())
                    : r.PathAndQuery == "/eula/KR/l2m.txt" ? (200, "EULA of L2M")
                    : r.Method == "PUT" && r.PathAndQuery == "/purple/v1.0/me/app_consents/L2M" ? (200, "{\"app_group_code\":\"L2M\",\"consented\":\"2026-12-14T10:00:00Z\"}")
                    : r.PathAndQuery == "/purple/v1.0/me/app_consents/L2M" ? (200, "{\"required\":true,\"country_code\":\"KR\",\"terms\":[{\"termsIds\":[7]}]}")
                    : (404, "{}"));
            using (server)
            using (var start = new ProgramStart(new JObject
                   {
                       ["apiGate"] = new JObject { ["host"] = server.BaseUri, ["port"] = server.Port },
                       ["launcherConfigUriInfo"] = new JObject { ["purpleEulaInfoUri"] = new JObject { ["alias"] = "eula" } }
                   }).Start(b => b.RegisterType<GameEulaViewModel>()))
            {
                var ncClient = start.Get<INcClientFactory>().CreateNcClient(start.Get<ApiGate>(), start.Get<CliGate>());
                var user = new Given<IPurpleUser>().On("get_TermsConsentService", a => ncClient.TermsConsentService).Instance;
                var accepted = false;
                // The consent asked for names the terms' ids and the country of the EULA's address.
                await user.TermsConsentService.ShowTermsIfNeedAsync(user, TermsType.Eula, "L2M", () => accepted = true);
                Assert.True(System.Threading.SpinWait.SpinUntil(() => (start.Overlay.Shown as GameEulaViewModel)?.EulaStatus == EulaStatus.Loaded, 10000));
                var eula = start.Overlay.Content<GameEulaViewModel>();
                Assert.Equal("EULA of L2M", eula.TermsInfo.Contents);

                var accept = (ReactiveUI.ReactiveCommand<System.Reactive.Unit, System.Reactive.Unit>) eula.TermsAcceptCommand;
                Assert.False(await accept.CanExecute.FirstAsync());
                eula.TermsCheckCommand.Execute(null);
                await accept.Execute();
                Assert.True(accepted);
                Assert.Contains(server.Requests, r => r.Method == "PUT" && r.Body.Contains("\"term_ids\":[\"7\"]"));

                var other = start.Get<GameEulaViewModel>();
                await other.InitializeAsync(user, TermsType.Eula, "AION", null, null, null);
                Assert.Equal(EulaStatus.GetInfoFailure, other.EulaStatus);
                System.IO.File.Delete(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "l2m-eula-test.txt"));
            }
        }
    }
}
