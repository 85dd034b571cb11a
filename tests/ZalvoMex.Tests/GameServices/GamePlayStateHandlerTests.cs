using System.Threading.Tasks;
using Formula.Data.GameServices;
using Xunit;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.GameJobs;
using ZalvoMex.Tests.ViewCore;

namespace ZalvoMex.Tests.GameServices
{
    public class GamePlayStateHandlerTests
    {
        [Fact]
        public async Task Run_and_update_events_reach_the_game_users_the_progress_context_and_the_presenters()
        {
            using (new NoDimming())
            {
                var log = new RecordingLogHandler();
                var provider = new GameUserProvider(null, log);
                var contexts = new ProgressContextManager(gameId => new UpdateStatusContext { GameId = gameId });
                var presenters = new Presenters();
                var handler = new GamePlayStateHandler(new GameUserContext(log, null, provider), presenters, contexts);
                var user = new GameUser(null, "g1");
                var other = new GameUser(null, "g2");
                await provider.PopulateAsync(new[] { user, other });

                handler.RunGameStateChanged(new GameUserStateResult(new GameStateResult("g1", GameServiceStatus.Playing), "g1", UpdateMode.None, UpdateRequestType.Normal));
                Assert.Equal(GamePlayingStatus.Playing, user.PlayingStatus);
                Assert.Equal(GameServiceStatus.Playing, user.ServiceStatus);
                Assert.Equal(GamePlayingStatus.None, other.PlayingStatus);
                handler.SetGameUserPlayingStatus(user, GameServiceStatus.Exiting);
                Assert.Equal(GamePlayingStatus.Exiting, user.PlayingStatus);
                handler.SetGameUserPlayingStatus(user, GameServiceStatus.Playable);
                Assert.Equal(GamePlayingStatus.None, user.PlayingStatus);

                handler.SetGameUpdateModeContext("g1", UpdateMode.CheckFiles);
                Assert.Equal(UpdateMode.CheckFiles, contexts.Get("g1").UpdateMode);
                handler.UpdateProgressChanged(new GameStateProgress("g1", 40, GameServiceStatus.CheckFiles));
                handler.UpdateStateChanged(new GameUserStateResult(new GameStateResult("g1", GameServiceStatus.CheckFiles), "g1", UpdateMode.CheckFiles, UpdateRequestType.Normal));
                Assert.Equal(GameServiceStatus.CheckFiles, contexts.Get("g1").GameServiceStatus);
                handler.UpdateProgressCompleted(new GameUserStateResult(new GameStateResult("g1", GameServiceStatus.Playable), "g1", UpdateMode.CheckFiles, UpdateRequestType.Normal));
                Assert.Equal(GameServiceStatus.Playable, contexts.Get("g1").GameServiceStatus);

                handler.GameServiceStatusChanged("g1", new GameServiceStatusInfo(GameServiceStatus.Maintenance, PlayStatus.Normal));
                Assert.Equal(PlayStatus.Normal, contexts.Get("g1").PlayStatus);
                handler.GameServiceStatusChanged("g2", new GameServiceStatusInfo(GameServiceStatus.Unplayable, PlayStatus.None), other);
                Assert.Equal(GameServiceStatus.Unplayable, other.ServiceStatus);
                Assert.Equal(GameServiceStatus.Prepare, contexts.Get("g2").GameServiceStatus);

                Assert.Equal(new[] { "run:Playing", "progress:40", "update:CheckFiles", "completed:Playable" }, presenters.Heard);
            }
        }
    }
}
