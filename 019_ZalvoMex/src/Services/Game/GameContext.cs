using Formula.Data.Game;
using Formula.Data.Models;
using Formula.Services.Log.Handlers;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services.Dialog;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 컨텍스트
    /// </summary>
    public sealed class GameContext : IGameContext
    {
        /// <summary>
        /// 로그 핸들러
        /// </summary>
        private readonly ILogHandler _logHandler;

        /// <summary>
        /// Purple 게임 정보 서비스
        /// </summary>
        private readonly IMyGameService _myGameService;

        /// <summary>
        /// 선택된 게임 ID 컨테이너
        /// </summary>
        private readonly ConcurrentDictionary<GamePods, string> _selectedGameIds;

        /// <summary>
        /// 선택된 게임 팟
        /// </summary>
        private GamePods _selectedGamePod;

        /// <summary>
        /// 선택된 게임 ID
        /// </summary>
        private string _selectedGameId;

        /// <summary>
        /// 선택된 게임 아이디 변경 이벤트
        /// </summary>
        private EventHandler<string> _selectedGameIdChanged;

        public GameContext(ILogHandler logHandler, IMyGameService myGameService)
        {
            _logHandler = logHandler;
            _myGameService = myGameService;
            _selectedGameIds = new ConcurrentDictionary<GamePods, string>();
        }

        public GamePods SelectedGamePod => _selectedGamePod;

        public string SelectedGameId => _selectedGameId;

        public event EventHandler<string> SelectedGameIdChanged
        {
            add => _selectedGameIdChanged += value;
            remove => _selectedGameIdChanged -= value;
        }

        public void Clear()
        {
            _selectedGameIds.Clear();
            _selectedGamePod = default;
            _selectedGameId = null;
        }

        public bool HasGame(string gameId) => GetGameAll().Any(config => config.GameId == gameId);

        public bool HasGamePod(GamePods gamePod) => _selectedGameIds.ContainsKey(gamePod);

        public IEnumerable<IGameConfig> GetGameAll() => _myGameService.GetOrderedAllGame().SelectMany(_myGameService.GetInServiceOrInstalledGameConfigs);

        public string GetSelectedGameIdByGamePod(GamePods gamePod) => _selectedGameIds.TryGetValue(gamePod, out var gameId) ? gameId : null;

        /// <summary>
        /// Selects the game and remembers it as its pod's choice; an unknown game id changes nothing.
        /// </summary>
        public bool TrySetSelectedGame(string gameId)
        {
            var gameConfig = GetGameAll().FirstOrDefault(config => config.GameId == gameId);
            if (gameConfig == null)
            {
                return false;
            }

            _selectedGameIds[gameConfig.GamePod] = gameId;
            _selectedGamePod = gameConfig.GamePod;
            if (_selectedGameId != gameId)
            {
                _selectedGameId = gameId;
                _selectedGameIdChanged?.Invoke(this, gameId);
            }

            return true;
        }

        /// <summary>
        /// Each pod without a choice yet starts on its latest game.
        /// </summary>
        public async Task InitializeDefaultGameIdsAsync()
        {
            foreach (var gamePod in _myGameService.GetOrderedAllGame())
            {
                var gameConfig = await _myGameService.GetLatestGameConfigAsync(gamePod).ConfigureAwait(false);
                if (gameConfig != null)
                {
                    _selectedGameIds.TryAdd(gamePod, gameConfig.GameId);
                }
            }
        }
    }
}
