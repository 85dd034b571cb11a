using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Formula.Data.Game;
using Newtonsoft.Json;
using Xunit;
using ZalvoMex.Models;
using ZalvoMex.Services.Game;

namespace ZalvoMex.Tests.Services2
{
    public class GameContextTests
    {
        private static IGameConfig Config(GamePods pod, string gameId) =>
            JsonConvert.DeserializeObject<GameConfig>("{\"gamePod\":\"" + pod + "\",\"gameId\":\"" + gameId + "\"}");

        /// <summary>Two pods: L2M with a live and a test game, LM with one game.</summary>
        private sealed class MyGames : IMyGameService
        {
            private readonly Dictionary<GamePods, IGameConfig[]> _games = new Dictionary<GamePods, IGameConfig[]>
            {
                [GamePods.L2M] = new[] { Config(GamePods.L2M, "L2M_LIVE"), Config(GamePods.L2M, "L2M_TEST") },
                [GamePods.LM] = new[] { Config(GamePods.LM, "LM_LIVE") },
            };
            public IEnumerable<GamePods> GetOrderedAllGame() => _games.Keys;
            public IEnumerable<IGameConfig> GetInServiceOrInstalledGameConfigs(GamePods gamePod) => _games[gamePod];
            public Task<IGameConfig> GetLatestGameConfigAsync(GamePods gamePod) => Task.FromResult(_games[gamePod][0]);
            public bool IsThrowAnyErrors => throw new NotImplementedException();
            public IReadOnlyCollection<GamePods> LastPresenceGamePods => throw new NotImplementedException();
            public IReadOnlyCollection<GamePods> AllInstalledGamePods => throw new NotImplementedException();
            public IReadOnlyCollection<GamePods> InServiceInstalledGamePods => throw new NotImplementedException();
            public IReadOnlyCollection<GamePods> EndOfServiceInstalledGamePods => throw new NotImplementedException();
            public IReadOnlyCollection<GamePods> PurchaseGamePods => throw new NotImplementedException();
            public event EventHandler MyGamesChanged { add { } remove { } }
            public IGameConfig GetGameConfigByCommandGameId(IEnumerable<IGameConfig> gameConfigs = null, bool checkInService = true) => throw new NotImplementedException();
            public IGameConfig GetGameConfigByCommandAppGroupCode(bool checkInService = true) => throw new NotImplementedException();
            public Task<MyGameServiceResult> GetLastPlayGameConfigsAsync(bool useLastGameCharacterData) => throw new NotImplementedException();
            public Task UpdateAllAsync() => throw new NotImplementedException();
            public Task UpdateLastPresenceGamePodsAsync() => throw new NotImplementedException();
            public Task UpdateMyGamesAsync(bool needUpdateAll = false) => throw new NotImplementedException();
            public Task InitializeAsync() => throw new NotImplementedException();
            public string GetGameCardImageUri(GamePods gamePod) => throw new NotImplementedException();
            public MyGameCachedItem GetPartnersGameInfo(GamePods gamePods) => throw new NotImplementedException();
            public Task UpdateGameDataAsync() => throw new NotImplementedException();
            public Task UpdateCustomizedGameOrderAsync(bool isReset = false) => throw new NotImplementedException();
            public void UpdateCustomizedGameOrder(IEnumerable<GamePods> newGameOrder) => throw new NotImplementedException();
            public IEnumerable<PurpleHomeMenuItem> GetEnabledAndInstalledGameMenus(bool needReorder = false) => throw new NotImplementedException();
        }

        [Fact]
        public async Task Pods_start_on_their_latest_game_and_a_selection_is_kept_per_pod()
        {
            var context = new GameContext(null, new MyGames());
            var changes = new List<string>();
            context.SelectedGameIdChanged += (s, id) => changes.Add(id);

            await context.InitializeDefaultGameIdsAsync();
            Assert.Equal("L2M_LIVE", context.GetSelectedGameIdByGamePod(GamePods.L2M));

            Assert.True(context.TrySetSelectedGame("L2M_TEST"));
            Assert.True(context.TrySetSelectedGame("L2M_TEST"));
            Assert.Equal(GamePods.L2M, context.SelectedGamePod);
            Assert.Equal("L2M_TEST", context.GetSelectedGameIdByGamePod(GamePods.L2M));
            Assert.Equal("LM_LIVE", context.GetSelectedGameIdByGamePod(GamePods.LM));
            Assert.Equal(new[] { "L2M_TEST" }, changes);
        }

        [Fact]
        public void Unknown_game_is_not_selected_and_clear_forgets_the_selection()
        {
            var context = new GameContext(null, new MyGames());
            Assert.True(context.TrySetSelectedGame("LM_LIVE"));

            Assert.False(context.TrySetSelectedGame("NOPE"));
            Assert.False(context.HasGame("NOPE"));
            Assert.Equal("LM_LIVE", context.SelectedGameId);

            context.Clear();
            Assert.Null(context.SelectedGameId);
            Assert.False(context.HasGamePod(GamePods.LM));
        }
    }
}
