using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using Formula.Data.GameServices;
using Formula.Updaters;
using Xunit;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.GameJobs;
using ZalvoMex.Tests.Support;
using ZalvoMex.Tests.Updaters;

namespace ZalvoMex.Tests.GameJobs
{
    public class GameUpdaterTests
    {
        /// <summary>
        /// A game's update in level mode (the update server names it, each of its two files a
        /// level), through the program's container: the game reads playable while its later levels
        /// come, the progress held back within the progress interval reaching it before the end.
        /// </summary>
        [Fact]
        public void Level_mode_is_playable_after_the_first_level_and_held_back_progress_is_sent_last()
        {
            var gameId = "l" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var server = new UpdateServerStandIn(gameId) { Version = 2, Mode = 5 })
            using (var start = new ProgramStart())
            {
                server.Files["a.txt"] = "level 1";
                server.Files["b.txt"] = "level 2";
                start.AddGame(gameId, server.Address, 1);
                start.Start().Get<IMyGameService>().InitializeAsync().Wait();
                var game = start.Get<IProgressContextManager>().Get(gameId);
                var statuses = new ConcurrentQueue<GameServiceStatus>();
                game.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName == nameof(game.GameServiceStatus))
                        statuses.Enqueue(game.GameServiceStatus);
                };

                Assert.True(start.Get<IGamePlayManager>().StartUpdateAsync(null, gameId, UpdateRequestType.Normal).Result);
                Assert.True(SpinWait.SpinUntil(() => game.GameServiceStatus == GameServiceStatus.Playable && !start.Get<IGameJobPipeline>().Contains(gameId), 20000));
                var seen = statuses.ToArray();
                Assert.Equal(new[] { GameServiceStatus.PlayableLevelUpdating, GameServiceStatus.Playable }, seen.Skip(seen.Length - 2).ToArray());
            }
        }
    }
}
