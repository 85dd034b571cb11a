using System;
using System.Linq;
using System.Threading;
using Autofac;
using Formula.Data.Game;
using Xunit;
using ZalvoMex.Models;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.Install;
using ZalvoMex.Tests.Support;
using ZalvoMex.ViewModels;

namespace ZalvoMex.Tests.GameServices
{
    public class GameInstallServiceTests
    {
        /// <summary>
        /// The install options ask the game's update server (a local one that fails the first
        /// answers) for its full size, three times at most, and hold the install back while the
        /// folder's drive has less than that size and its margin.
        /// </summary>
        [Fact]
        public void Install_options_read_the_size_with_retries_and_confirm_only_with_room_for_it_and_its_margin()
        {
            var gameId = "i" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var failures = 2;
            long size = 0;
            using (var updateServer = new LocalHttpServer(r => r.PathAndQuery.EndsWith("/service") && Interlocked.Decrement(ref failures) >= 0 ? (500, "") : (200, "fullDownloadSize=" + size)))
            using (var start = new ProgramStart())
            {
                start.AddGame(gameId, updateServer.BaseUri, null);
                start.Start(b => b.RegisterType<GameInstallationOptionsViewModel>());
                start.Get<IMyGameService>().InitializeAsync().Wait();
                var game = start.Get<IMyGameService>().GetInServiceOrInstalledGameConfigs(GamePods.LM).Single();
                var options = start.Get<GameInstallationOptionsViewModel>();
                options.InstallPath = start.Folder;
                var free = start.Get<IGameInstallService>().GetAvailableDiskSize(start.Folder);
                GameInstallationOptions chosen = null;

                // With the margin the size would not fit, without it it would.
                size = (long)(free * 0.85);
                options.Initialize(game, o => chosen = o);
                Assert.True(SpinWait.SpinUntil(() => options.UpdateServerConnectStatus == UpdateServerConnectStatus.Success, 20000));
                Assert.Equal(3, updateServer.Requests.Count(r => r.PathAndQuery.EndsWith("/service")));
                Assert.True(options.IsLowDiskSpace);
                options.ConfirmCommand.Execute(null);
                Assert.Null(chosen);

                size = (long)(free * 0.7);
                options.Initialize(game, o => chosen = o);
                Assert.True(SpinWait.SpinUntil(() => options.UpdateServerConnectStatus == UpdateServerConnectStatus.Success && !options.IsLowDiskSpace, 20000));
                options.ConfirmCommand.Execute(null);
                Assert.Equal(start.Folder, chosen.GameInstallationPath);

                failures = 3;
                options.Initialize(game, o => chosen = o);
                Assert.True(SpinWait.SpinUntil(() => options.UpdateServerConnectStatus == UpdateServerConnectStatus.Failed, 20000));
                Assert.Equal(7, updateServer.Requests.Count(r => r.PathAndQuery.EndsWith("/service")));
            }
        }
    }
}
