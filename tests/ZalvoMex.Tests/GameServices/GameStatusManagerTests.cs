using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Formula.Data.GameServices;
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
    /// cancelled update, a failed one and a game's run each leave the game at the status they end on.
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
                // The play manager starts no update then.
                Assert.False(await start.Get<IGamePlayManager>().StartUpdateAsync(null, "g1", UpdateRequestType.Normal, true));
                Assert.False(start.Get<IGameJobPipeline>().Contains("g1"));

                var info = await status.SetUpdateCompletedStateAsync(new GameJobResult(new GameStateResult("g1", GameServiceStatus.Playable), 0, "u", UpdateMode.Update, UpdateRequestType.Normal));
                Assert.Equal(GameServiceStatus.Playable, info.GameStatus);
                Assert.Equal(GameServiceStatus.Playable, game.GameServiceStatus);
            }
        }

        [Fact]
        public void A_cancelled_update_leaves_the_game_playable_at_its_version_and_a_failed_one_in_error()
        {
            var gameId = "C" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var server = new UpdateServerStandIn(gameId) { Version = 2 })
            using (var start = new ProgramStart())
            {
                var folder = start.AddGame(gameId, server.Address, 1);
                start.Start().Get<IMyGameService>().InitializeAsync().Wait();
                var manager = start.Get<IGamePlayManager>();
                var pipeline = start.Get<IGameJobPipeline>();
                GameServiceStatus? Status() => start.Get<IProgressContextManager>().Get(gameId)?.GameServiceStatus;

                // The newer version's second file is held back: the update is cancelled before it ends.
                server.Files["a.pak"] = "a";
                server.Files["b.pak"] = "b";
                server.HeldFile = "b.pak";
                server.Held.Reset();
                Assert.True(manager.StartUpdateAsync(null, gameId, UpdateRequestType.Normal).Wait(10000));
                Assert.True(SpinWait.SpinUntil(() => File.Exists(Path.Combine(folder, "a.pak")), 20000));
                var cancelling = manager.CancelAsync(gameId);
                Thread.Sleep(500);
                server.Held.Set();
                Assert.True(cancelling.Wait(10000));
                Assert.True(SpinWait.SpinUntil(() => !pipeline.Contains(gameId) && Status() == GameServiceStatus.Playable, 20000));
                Assert.Equal(1, start.Get<IUpdateSystem>().GetLocalVersion(start.Get<IPurpleDataManager>().GetGame(gameId)));

                // The update server can't be reached: the update fails, and the game reads its error.
                server.Dispose();
                Assert.True(manager.StartUpdateAsync(null, gameId, UpdateRequestType.Normal).Wait(10000));
                Assert.True(SpinWait.SpinUntil(() => !pipeline.Contains(gameId) && Status() == GameServiceStatus.Error, 30000));
            }
        }

        [Fact]
        public void A_game_whose_client_exits_is_playable_again()
        {
            var gameId = "E" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var server = new UpdateServerStandIn(gameId))
            using (var sts = new StsServer("token-1", "user-9"))
            using (var start = new ProgramStart(sts: sts))
            {
                var folder = start.AddGame(gameId, server.Address, 1);
                start.Start().SignIn();
                Assert.True(start.Get<IGamePlayManager>().RunGameAsync("user-9", gameId).Wait(10000));
                Assert.NotNull(ProgramStart.WaitForRun(folder));

                // The stand-in client ends once it has written what it ran with.
                Assert.True(SpinWait.SpinUntil(() => start.Get<IProgressContextManager>().Get(gameId)?.GameServiceStatus == GameServiceStatus.Playable, 20000));
            }
        }
    }
}
