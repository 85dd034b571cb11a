using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Formula.Services.Log.Handlers;
using Formula.Storage;
using NcStsServer;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalvoMex.Services;
using ZalvoMex.Services.SignIn;
using ZalvoMex.Tests.Support;
using ZalvoMex.ViewModels;
using ZalvoMex.ViewModels.Bases;

namespace ZalvoMex.Tests.OtherScreens
{
    /// <summary>
    /// The front views after a sign-in (the --auto-login token, on the STS stand-in): the tutorial,
    /// then the beta guide, then the front banner from the content service (a local listener).
    /// </summary>
    public class FrontViewsTests
    {
        [Fact]
        public void After_sign_in_the_front_views_show_one_at_a_time_over_the_main_shell()
        {
            LocalHttpServer apiGate = null;
            apiGate = new LocalHttpServer(r =>
                r.PathAndQuery == "/purple/v1.0/auth/session" ? (200, "{\"user_id\":\"user-9\",\"session\":\"s-1\",\"user_name\":\"tester\"}")
                : r.PathAndQuery.StartsWith("/conti-view/v1.0/contents/") ? (200, new JObject
                  {
                      ["acceptLanguage"] = "en",
                      ["domAttribute"] = new JObject { ["jsonData"] = "{\"version\":3,\"frontBannerDatas\":[{\"landingUri\":\"http://127.0.0.1/event\",\"isShow\":true}]}" }
                  }.ToString())
                : (404, "{}"));
            using (var sts = new StsServer("token-1", "user-9"))
            using (apiGate)
            using (var start = new ProgramStart(new JObject
                   {
                       ["apiGate"] = new JObject { ["host"] = apiGate.BaseUri, ["port"] = apiGate.Port },
                       ["cliGate"] = new JObject { ["host"] = "127.0.0.1", ["port"] = sts.Port },
                       ["launcherConfigUriInfo"] = new JObject { ["bannerConfigUriInfo"] = new JObject { ["frontBannerUri"] = new JObject { ["alias"] = "frontBanner" } } }
                   }).Start(b =>
                   {
                       // As ViewRegistrations registers them: the front views, one each.
                       b.RegisterType<SignInShellViewModel>();
                       foreach (var type in new[] { typeof(TutorialViewModel), typeof(BetaGuideViewModel), typeof(FrontBannerViewModel) })
                           b.RegisterType(type).SingleInstance();
                   }, "--auto-login", "token-1"))
            {
                var front = start.Get<IFrontViewController>();
                var shown = new BlockingCollection<FrontViewStatus>();
                front.StatusChanged += (s, e) => shown.Add(e.Status);
                start.Get<SignInShellViewModel>().Activator.Activate();

                Assert.True(shown.TryTake(out var status, 30000));
                Assert.Equal(FrontViewStatus.Showing, status);
                Assert.Contains(nameof(MainShellViewModel), start.Navigation.Windows);
                // Tutorial, beta guide, front banner: each shows until the user closes it.
                foreach (var view in new FrontViewModelBase[] { start.Get<TutorialViewModel>(), start.Get<BetaGuideViewModel>(), start.Get<FrontBannerViewModel>() })
                {
                    Assert.True(SpinWait.SpinUntil(() => view.IsShowing, 30000));
                    front.CloseFrontView();
                }

                Assert.True(shown.TryTake(out status, 30000));
                Assert.Equal(FrontViewStatus.Finished, status);
                Assert.Contains(apiGate.Requests, r => r.PathAndQuery.Contains("/frontBanner?"));
                // The banner showed: its version is kept, so it shows no more.
                Assert.Equal(3L, start.Get<IFileStorageService>().GetObjectOrDefaultValueSync("FrontBanner_Version", () => 0L));
            }
        }
    }
}
