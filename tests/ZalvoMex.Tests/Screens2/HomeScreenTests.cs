using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Formula.Core.Helpers;
using Formula.Data.Game;
using Formula.Services.Platform.Data.Contents;
using Formula.Storage;
using Formula.View.Core;
using Xunit;
using ZalvoMex.Models;
using ZalvoMex.Models.GameCard;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.Install;
using ZalvoMex.Services.SelfUpdate;
using ZalvoMex.Services.WebService;
using ZalvoMex.Tests.ViewCore;
using ZalvoMex.ViewModels;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.Screens2
{
    public class HomeScreenTests : IDisposable
    {
        private static readonly GamePods[] Pods = { GamePods.None + 1, GamePods.None + 2, GamePods.None + 3, GamePods.None + 4, GamePods.None + 5 };
        private readonly string _appName = "screens2-" + Guid.NewGuid().ToString("N");

        public void Dispose()
        {
            foreach (var path in new[] { DirectoryHelper.GetLocalAppDataPath(_appName), DirectoryHelper.GetAppDataPath(_appName) })
                if (Directory.Exists(path)) Directory.Delete(path, true);
        }

        private FileStorageService OpenStorage()
        {
            var storage = new FileStorageService(new RecordingLogHandler());
            storage.OpenStorage(_appName);
            return storage;
        }

        [Fact]
        public async Task Tutorial_steps_through_its_menus_and_is_not_shown_once_finished()
        {
            using (var storage = OpenStorage())
            {
                var tutorial = new TutorialViewModel(new RecordingLogHandler(), null, storage);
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

                Assert.False(await new TutorialViewModel(new RecordingLogHandler(), null, storage).CheckIfNeedShowAsync());
            }
        }

        [Fact]
        public async Task Front_banners_show_the_switched_on_banners_once_per_config_version()
        {
            var config = new FrontBannerConfig
            {
                version = 7,
                FrontBanners = new[] { new FrontBanner { LandingUri = "a", IsShow = true }, new FrontBanner { LandingUri = "off" }, new FrontBanner { LandingUri = "b", IsShow = true } }
            };
            var content = new Given<INcContentService>().On(nameof(INcContentService.GetFrontBannerConfigAsync), _ => Task.FromResult(config));
            using (var storage = OpenStorage())
            {
                var banners = new FrontBannerViewModel(new RecordingLogHandler(), content.Instance, storage);

                Assert.True(await banners.CheckIfNeedShowAsync());
                Assert.Equal(2, banners.TotalBannerCount);
                Assert.Equal("a", banners.CurrentBanner.LandingUri);
                Assert.False(banners.IsEnabledPrevButton);
                Assert.True(banners.IsEnabledNextButton);
                banners.NextBannerCommand.Execute(null);
                Assert.Equal("b", banners.CurrentBanner.LandingUri);
                Assert.True(banners.IsEnabledPrevButton);
                Assert.False(banners.IsEnabledNextButton);

                await banners.PostShowAsync();
                Assert.False(await banners.CheckIfNeedShowAsync());
                config.version = 8;
                Assert.True(await banners.CheckIfNeedShowAsync());
                config.FrontBanners = new[] { new FrontBanner { LandingUri = "off" } };
                config.version = 9;
                Assert.False(await banners.CheckIfNeedShowAsync());
            }
        }

        [Fact]
        public async Task Beta_guide_shows_once_to_a_role_that_may_switch_and_its_button_switches_the_build()
        {
            var noSwitch = true;
            var roles = new Given<IRoleOptionProvider>().On(nameof(IRoleOptionProvider.GetNoSwitchUpdate), _ => noSwitch);
            var switchUpdate = new Given<ISwitchSelfUpdateService>();
            using (var storage = OpenStorage())
            {
                var guide = new BetaGuideViewModel(storage, switchUpdate.Instance, roles.Instance, new Given<ISelfUpdateService>().Instance);
                Assert.False(await guide.CheckIfNeedShowAsync());
                noSwitch = false;
                Assert.True(await guide.CheckIfNeedShowAsync());

                var shown = guide.ShowAsync();
                guide.SwitchSelfUpdateCommand.Execute(null);
                await shown;
                Assert.Contains(nameof(ISwitchSelfUpdateService.StartAsync), switchUpdate.Calls);

                await guide.PostShowAsync();
                Assert.False(await guide.CheckIfNeedShowAsync());
            }
        }

        [Fact]
        public void Recent_games_show_at_most_four_last_played_cards_and_a_card_opens_its_game_menu()
        {
            EventHandler changed = null;
            IReadOnlyCollection<GamePods> lastPlayed = Pods;
            var games = new Given<IMyGameService>()
                .On("get_" + nameof(IMyGameService.LastPresenceGamePods), _ => lastPlayed)
                .On(nameof(IMyGameService.GetGameCardImageUri), a => "img/" + a[0])
                .On("add_" + nameof(IMyGameService.MyGamesChanged), a => { changed += (EventHandler)a[0]; return null; })
                .On("remove_" + nameof(IMyGameService.MyGamesChanged), a => { changed -= (EventHandler)a[0]; return null; });
            // Menu items hold WPF styles, which Mono cannot load: the test sees which game's menu is asked for.
            var asked = new List<GamePods>();
            var navigation = new Given<INavigationViewContext>()
                .On(nameof(INavigationViewContext.GetGameMenu), a => { asked.Add((GamePods)a[0]); return null; });
            var recent = new RecentGameViewModel(games.Instance, navigation.Instance);

            using (recent.Activator.Activate())
            {
                Assert.Equal(Pods.Take(4).Select(x => x.ToString()), recent.RecentGameCardItems.Select(x => x.Id));
                Assert.Equal("img/" + Pods[0], ((GameCardItem)recent.RecentGameCardItems.First()).ImageUri);
                Assert.True(recent.HasRecentGames);
                recent.GameCardCommand.Execute(recent.RecentGameCardItems.ElementAt(1));
                Assert.Equal(new[] { (int)Pods[1] }, asked.Select(x => (int)x));

                lastPlayed = null;
                changed(null, EventArgs.Empty);
                Assert.False(recent.HasRecentGames);
                Assert.Empty(recent.RecentGameCardItems);
            }
            Assert.Null(changed);
        }

        [Fact]
        public async Task Recommended_game_is_one_of_the_first_three_recommended_games_not_installed()
        {
            var config = new RecommendGamePodConfig { GamePods = new[] { new LegacyGamePod("nothing") }.Concat(Pods.Select(x => new LegacyGamePod(x.ToString()))).ToArray() };
            var content = new Given<INcContentService>().On(nameof(INcContentService.GetRecommendGamePodConfigAsync), _ => Task.FromResult(config));
            var picked = new List<GamePods>();
            var games = new Given<IMyGameService>()
                .On("get_" + nameof(IMyGameService.AllInstalledGamePods), _ => (IReadOnlyCollection<GamePods>)new[] { Pods[0] })
                .On(nameof(IMyGameService.GetPartnersGameInfo), a => { lock (picked) picked.Add((GamePods)a[0]); return new MyGameCachedItem(); });
            var recommend = new RecommendGameViewModel(games.Instance, new Given<INavigationViewContext>().Instance, content.Instance);

            for (var i = 1; i <= 30; i++)
            {
                using (recommend.Activator.Activate())
                    for (var wait = 0; wait < 200 && picked.Count < i; wait++)
                        await Task.Delay(10);
                Assert.Equal(i, picked.Count);
                Assert.NotNull(recommend.MyGameCachedItem);
            }
            Assert.Equal(new[] { Pods[1], Pods[2], Pods[3] }.Select(x => (int)x), picked.Distinct().Select(x => (int)x).OrderBy(x => x));
        }

        [Fact]
        public void All_games_random_pick_skips_installed_games_and_a_second_click_on_a_card_opens_its_menu()
        {
            var games = new Given<IMyGameService>()
                .On(nameof(IMyGameService.GetOrderedAllGame), _ => Pods)
                .On("get_" + nameof(IMyGameService.AllInstalledGamePods), _ => (IReadOnlyCollection<GamePods>)new[] { Pods[0], Pods[2] })
                .On(nameof(IMyGameService.GetPartnersGameInfo), a => (GamePods)a[0] == Pods[0] || (GamePods)a[0] == Pods[2] ? null : new MyGameCachedItem());
            var opened = 0;
            var navigation = new Given<INavigationViewContext>()
                .On(nameof(INavigationViewContext.GetGameMenu), _ => { opened++; return null; });
            var allGames = new AllGameViewModel(navigation.Instance, games.Instance, new RecordingLogHandler(),
                new Given<INcContentService>().Instance, new Given<IWebContentsController>().Instance);

            for (var i = 0; i < 20; i++)
            {
                allGames.RandomCommand.Execute(null);
                Assert.NotNull(allGames.RecommendGameItem);
                Assert.True(allGames.IsEventAreaVisible);
            }

            var card = new GameCardItem(Pods[1], null);
            allGames.GameCardCommand.Execute(card);
            Assert.Same(card, allGames.SelectedCardItem);
            Assert.Equal(0, opened);
            allGames.GameCardCommand.Execute(card);
            Assert.Equal(1, opened);
        }

        [Fact]
        public void Install_options_warn_below_the_full_size_with_a_margin_and_confirm_waits_for_space()
        {
            var install = new Given<IGameInstallService>()
                .On("get_" + nameof(IGameInstallService.NoSize), _ => -1L)
                .On(nameof(IGameInstallService.GetInstalledFullSizeWithTimeOutAsync), _ => Task.FromResult(10000L))
                .On(nameof(IGameInstallService.GetAvailableDiskSize), a => (string)a[0] == "big" ? 13000L : 12999L);
            var game = new Given<IGameConfig>().On("get_GameId", _ => "g1");
            GameInstallationOptions chosen = null;
            // The navigate service names WPF types, which Mono cannot load; confirming with room enough
            // closes through it, so that step is not run here.
            var options = new GameInstallationOptionsViewModel(null, install.Instance) { InstallPath = "small" };

            options.Initialize(game.Instance, o => chosen = o);
            Assert.Equal(UpdateServerConnectStatus.Success, options.UpdateServerConnectStatus);
            Assert.True(options.IsLowDiskSpace);
            options.ConfirmCommand.Execute(null);
            Assert.Null(chosen);

            options.InstallPath = "big";
            Assert.False(options.IsLowDiskSpace);

            install.On(nameof(IGameInstallService.GetInstalledFullSizeWithTimeOutAsync), _ => Task.FromResult(-1L));
            options.Initialize(game.Instance, o => chosen = o);
            Assert.Equal(UpdateServerConnectStatus.Failed, options.UpdateServerConnectStatus);
        }
    }
}
