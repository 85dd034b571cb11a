using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Formula.Data.GameServices;
using Formula.Install.Downloaders;
using Formula.States.Jobs;
using Formula.Updaters;
using NcStsServer;
using Xunit;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.GameJobs;
using ZalvoMex.Tests.Support;
using ZalvoMex.Tests.Updaters;

namespace ZalvoMex.Tests.GameServices
{
    /// <summary>
    /// The game's status through the program's container: the play monitor reads the play state of
    /// the launcher's game users, and an update waits for the game's work and play to end; a
    /// cancelled install and a game's run each leave the game at the status they end on.
    /// </summary>
    public class GameStatusManagerTests
    {
        [Fact]
        public async Task An_update_waits_for_work_and_play_to_end_and_its_end_reaches_the_game()
        {
            using (var start = new ProgramStart())
            {
                // The game of the configs (the play manager updates no other).
                start.AddGame("g1", "127.0.0.1", null);
                await start.Start().Get<IMyGameService>().InitializeAsync();
                var playing = new GameUser(null, "g1");
                await start.Get<IGameUserProvider>().PopulateAsync(new[] { new GameUser(null, "g1"), playing, new GameUser(null, "g2") });
                var monitor = start.Get<IGamePlayMonitor>();
                var status = start.Get<IGameStatusManager>();
                var game = start.Get<IProgressContextManager>().Get("g1");
                Assert.False(monitor.IsAnyPlayingGame);
                Assert.True(status.CanUpdateGame("g1"));

                game.GameServiceStatus = GameServiceStatus.Updating;
                Assert.False(status.CanUpdateGame("g1"));
                Assert.True(status.CanUpdateGame("g1", ignoreWorkingStatus: true));

                playing.SetPlayingStatus(GameServiceStatus.Exiting);
                Assert.Equal(GamePlayingStatus.Exiting, monitor.GetPlayingStatus("g1"));
                playing.SetPlayingStatus(GameServiceStatus.Playing);
                Assert.Equal(GamePlayingStatus.Playing, monitor.GetPlayingStatus("g1"));
                Assert.Equal(GamePlayingStatus.None, monitor.GetPlayingStatus("g2"));
                Assert.False(status.CanUpdateGame("g1", ignoreWorkingStatus: true));
                // A game whose client the launcher started is busy too.
                playing.SetPlayingStatus(GameServiceStatus.None);
                game.GameServiceStatus = GameServiceStatus.Playing;
                Assert.False(status.CanUpdateGame("g1", ignoreWorkingStatus: true));
                // The play manager starts no update then.
                Assert.False(await start.Get<IGamePlayManager>().StartUpdateAsync(null, "g1", UpdateRequestType.Normal, true));

                var info = await status.SetUpdateCompletedStateAsync(new GameJobResult(new GameStateResult("g1", GameServiceStatus.Playable), 0, "u", UpdateMode.Update, UpdateRequestType.Normal));
                Assert.Equal(GameServiceStatus.Playable, info.GameStatus);
                Assert.Equal(GameServiceStatus.Playable, game.GameServiceStatus);
            }
        }

        [Fact]
        public void A_cancelled_install_of_a_game_never_installed_leaves_it_installable_with_no_error_shown()
        {
            var gameId = "I" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var server = new UpdateServerStandIn(gameId))
            using (var sts = new StsServer("token-1", "user-9"))
            using (var start = new ProgramStart(sts: sts))
            {
                var folder = start.AddGame(gameId, server.Address, null);
                // The installer, on the update server, is held back while it downloads.
                server.Files["Setup.exe"] = "setup";
                server.Service = $"fullDownloadUrl={server.Address}/{gameId}/files/Setup.exe\nexeFileName=Setup.exe";
                server.HeldFile = "Setup.exe";
                server.Held.Reset();
                start.Start().SignIn();
                GameServiceStatus? Status() => start.Get<IProgressContextManager>().Get(gameId)?.GameServiceStatus;
                Assert.True(SpinWait.SpinUntil(() => Status() == GameServiceStatus.Installable, 20000));

                var manager = start.Get<IGamePlayManager>();
                Assert.True(manager.StartInstallAsync(gameId, UpdateRequestType.Normal, new GameInstallationOptions(folder)).Wait(20000));
                Assert.True(server.Asked.Wait(20000));
                // The installer is let go once the install's downloader is told to stop.
                var installer = ((IWorkableJob)start.Get<IGameJobPipeline>().GetStateJob(gameId)).Processor;
                var downloader = (KamuseDownloader)typeof(GameDownloadInstaller).GetField("_downloader", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(installer);
                var cancelling = manager.CancelAsync(gameId);
                Assert.True(SpinWait.SpinUntil(() => downloader.DownloadState == DownloadState.Stop, 20000));
                server.Held.Set();
                Assert.True(cancelling.Wait(20000));
                // Once the job has ended (the cancel, the first of its results, ending it), the game
                // is installable and no error was shown.
                Assert.True(SpinWait.SpinUntil(() => !start.Get<IGameJobPipeline>().Contains(gameId) && Status() == GameServiceStatus.Installable, 20000));
                Assert.Null(((NotificationService)start.Get<INotificationService>()).ToastNotifier?.Notifier);
            }
        }
    }
}
