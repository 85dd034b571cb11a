using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Formula.Data.Game;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.SelfUpdate;
using ZalvoMex.Tests.Support;
using ZalvoMex.Tests.Updaters;
using ZalvoMex.ViewModels;

namespace ZalvoMex.Tests.Screens
{
    /// <summary>
    /// The home screens and the front views from the start's container: five games in
    /// GameConfig.json (the first installed), the front banner and the recommended games from a
    /// local content server, the launcher's own build on the update stand-in.
    /// </summary>
    public class HomeScreenTests : IDisposable
    {
        private const string UninstallPath = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\";
        private const string LauncherId = "PURPLEBETA";
        private static readonly GamePods[] Pods = { GamePods.LM, GamePods.TL, GamePods.B2, GamePods.LW, GamePods.BSS };
        private readonly string _prefix = "h" + Guid.NewGuid().ToString("N").Substring(0, 8);
        private readonly LocalHttpServer _content;
        private readonly UpdateServerStandIn _updateServer = new UpdateServerStandIn(LauncherId) { Version = 2 };
        private readonly ProgramStart _program;
        private string _banners = "{}";

        public HomeScreenTests()
        {
            // The recommended games by title, the first unknown and the second installed.
            _content = new LocalHttpServer(r => (200, new JObject
            {
                ["domAttribute"] = new JObject
                {
                    ["jsonData"] = r.PathAndQuery.Contains("/recommend?")
                        ? "{\"gamePods\":[\"Unknown\",\"Lineage M\",\"THRONE AND LIBERTY\",\"Blade & Soul 2\",\"Lineage W\",\"Hoyeon\"]}"
                        : _banners
                }
            }.ToString()));
            _program = new ProgramStart(new JObject
            {
                ["gameId"] = LauncherId,
                ["updateServerAddress"] = _updateServer.Address,
                ["apiGate"] = new JObject { ["host"] = _content.BaseUri, ["port"] = _content.Port },
                ["launcherConfigUriInfo"] = new JObject
                {
                    ["purpleRecommendGameUri"] = new JObject { ["alias"] = "recommend" },
                    ["bannerConfigUriInfo"] = new JObject { ["frontBannerUri"] = new JObject { ["alias"] = "banner" } }
                }
            });
            File.WriteAllText(Path.Combine(_program.Folder, "GameConfig.json"), new JObject
            {
                ["serviceNetworks"] = new JArray(new JObject
                {
                    ["serviceNetwork"] = "RC",
                    ["gamePods"] = new JArray(Pods.Select(pod => new JObject
                    {
                        ["gamePod"] = pod.ToString(),
                        ["games"] = new JArray(new JObject { ["gameId"] = _prefix + pod, ["gamePod"] = pod.ToString(), ["gameInstallerType"] = "Download" })
                    }))
                })
            }.ToString());
            Registry.LocalMachine.CreateSubKey(UninstallPath + _prefix + "LM").SetValue("InstalledPath", Directory.CreateDirectory(Path.Combine(_program.Folder, "lm")).FullName);
            // As ViewRegistrations registers them.
            _program.Start(b =>
            {
                foreach (var type in new[] { typeof(TutorialViewModel), typeof(FrontBannerViewModel), typeof(BetaGuideViewModel), typeof(RecommendGameViewModel), typeof(RecentGameViewModel), typeof(AllGameViewModel) })
                    Autofac.RegistrationExtensions.RegisterType(b, type);
            });
            _program.Get<IMyGameService>().InitializeAsync().Wait();
        }

        public void Dispose()
        {
            _program.Dispose();
            _content.Dispose();
            _updateServer.Dispose();
            Registry.LocalMachine.DeleteSubKeyTree(UninstallPath + _prefix + "LM", false);
        }

        private T Get<T>() => _program.Get<T>();

        [Fact]
        public async Task Tutorial_steps_through_its_menus_and_is_not_shown_once_finished()
        {
            var tutorial = Get<TutorialViewModel>();
            Assert.True(await tutorial.CheckIfNeedShowAsync());
            await tutorial.PreShowAsync();
            var shown = tutorial.ShowAsync();
            Assert.Equal("Main", tutorial.CurrentMenuId);

            for (var i = 0; i < tutorial.MaxStep; i++)
                tutorial.NextStepCommand.Execute(null);
            Assert.Equal("Setting", tutorial.CurrentMenuId);
            Assert.False(shown.IsCompleted);
            tutorial.NextStepCommand.Execute(null);
            await shown;

            Assert.False(await Get<TutorialViewModel>().CheckIfNeedShowAsync());
        }

        [Fact]
        public async Task Front_banners_show_the_switched_on_banners_once_per_config_version()
        {
            const string banners = "\"frontBannerDatas\":[{\"landingUri\":\"a\",\"isShow\":true},{\"landingUri\":\"off\"},{\"landingUri\":\"b\",\"isShow\":true}]}";
            _banners = "{\"version\":7," + banners;
            var view = Get<FrontBannerViewModel>();

            Assert.True(await view.CheckIfNeedShowAsync());
            Assert.Equal(2, view.TotalBannerCount);
            Assert.Equal("a", view.CurrentBanner.LandingUri);
            Assert.False(view.IsEnabledPrevButton);
            Assert.True(view.IsEnabledNextButton);
            view.NextBannerCommand.Execute(null);
            Assert.Equal("b", view.CurrentBanner.LandingUri);
            Assert.True(view.IsEnabledPrevButton);
            Assert.False(view.IsEnabledNextButton);

            await view.PostShowAsync();
            Assert.False(await view.CheckIfNeedShowAsync());
            _banners = "{\"version\":8," + banners;
            Assert.True(await view.CheckIfNeedShowAsync());
            _banners = "{\"version\":9,\"frontBannerDatas\":[{\"landingUri\":\"off\"}]}";
            Assert.False(await view.CheckIfNeedShowAsync());
        }

        [Fact]
        public async Task Beta_guide_shows_once_and_its_button_switches_the_launcher_to_the_beta_build()
        {
            var folder = AppDomain.CurrentDomain.BaseDirectory;
            _updateServer.Files["selfupdate-beta.txt"] = "beta";
            try
            {
                var guide = Get<BetaGuideViewModel>();
                Assert.True(await guide.CheckIfNeedShowAsync());

                var shown = guide.ShowAsync();
                guide.SwitchSelfUpdateCommand.Execute(null);
                await shown;
                Assert.True(SpinWait.SpinUntil(() => Get<SelfUpdateContext>().MinorSelfUpdateStatus == SelfUpdateStatus.Finished, 20000));
                Assert.Equal("beta", File.ReadAllText(Path.Combine(folder, "selfupdate-beta.txt")));
                Assert.Contains("Flag=Beta", File.ReadAllLines(Path.Combine(folder, "DalsaNex.ini")));

                await guide.PostShowAsync();
                Assert.False(await Get<BetaGuideViewModel>().CheckIfNeedShowAsync());
            }
            finally
            {
                foreach (var file in new[] { "selfupdate-beta.txt", LauncherId + ".version", "DalsaNex.ini" })
                    File.Delete(Path.Combine(folder, file));
            }
        }

        [Fact]
        public void All_games_event_area_recommends_one_of_the_first_three_recommended_games_not_installed()
        {
            var picked = new HashSet<GamePods>();
            // Each time the area shows, one game is picked once the content service answers.
            for (var i = 0; i < 100 && picked.Count < 3; i++)
            {
                var recommend = Get<AllGameViewModel>().RecommendGame;
                using (recommend.Activator.Activate())
                    Assert.True(SpinWait.SpinUntil(() => recommend.MyGameCachedItem != null, 20000));
                picked.Add(recommend.MyGameCachedItem.MyGamePod);
            }

            Assert.Equal(new[] { GamePods.TL, GamePods.B2, GamePods.LW }, picked.OrderBy(x => Array.IndexOf(Pods, x)).ToArray());
        }

        [Fact]
        public void All_games_random_pick_skips_installed_games_and_a_card_is_selected()
        {
            var allGames = Get<AllGameViewModel>();
            var picked = new HashSet<GamePods>();
            for (var i = 0; i < 30; i++)
            {
                allGames.RandomCommand.Execute(null);
                Assert.True(allGames.IsEventAreaVisible);
                picked.Add(allGames.RecommendGameItem.MyGamePod);
            }
            Assert.Equal(new[] { GamePods.TL, GamePods.B2, GamePods.LW }, picked.OrderBy(x => Array.IndexOf(Pods, x)).ToArray());
        }
    }
}
