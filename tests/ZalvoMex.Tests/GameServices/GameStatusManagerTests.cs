using System.Threading.Tasks;
using Formula.Data.GameServices;
using Xunit;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.GameJobs;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.GameServices
{
    /// <summary>
    /// The game's status through the program's container: the play monitor reads the play state of
    /// the launcher's game users, and an update waits for the game's work and play to end.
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
    }
}
