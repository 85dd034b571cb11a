using System;
using System.Linq.Expressions;
using System.Reactive.Linq;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using ReactiveUI;
using Formula.Data.Game;
using Formula.Storage;
using Formula.Services.Log.Handlers;
using Formula.Core;
using Formula.Core.Handlers;
using Formula.Core.Types;
using Formula.Data.Models;

using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Managers;
using ZalvoMex.Handlers;
using ZalvoMex.Infrastructure;
using ZalvoMex.Services.Game.Keys;
using ZalvoMex.Services.Install;
using ZalvoMex.Services.UpdateCenter;
using ZalvoMex.Services.Logging;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// Default IMyGameService. It caches pod lists and partner game info, and keeps a user-defined
    /// play order.
    /// </summary>
    public class MyGameService : IMyGameService
    {
        /// <summary>
        /// The storage key of the user's order of the games.
        /// </summary>
        private const string CustomizedGameOrderKey = "MyGame_CustomizedGameOrder";

        private readonly IAppServiceContainer _appServiceContainer;

        private readonly IFileStorageService _fileStorageService;

        private readonly IGameChecker _gameChecker;

        private readonly ILogHandler _logHandler;

        private readonly INavigationViewContext _navigationViewContext;

        /// <summary>
        /// The game configs come from the configuration files the start reads (GameConfig.json),
        /// for the service network the program was started on.
        /// </summary>
        private readonly IFileConfigurationService _fileConfigurationService;

        private readonly ServiceNetwork _serviceNetwork;

        /// <summary>
        /// The app group code the launcher was started with (a game's, from its link or shortcut).
        /// </summary>
        private readonly string _commandAppGroupCode;

        /// <summary>
        /// The games the data manager looks up, one per game config.
        /// </summary>
        private readonly IManager<Formula.Data.Models.Game> _gameManager;

        private readonly IGameInfoService _gameInfoService;

        private IList<IGameConfig> _gameConfigs;

        /// <summary>
        /// Cache for GetPartnersGameInfo, keyed by pod.
        /// </summary>
        private readonly IDictionary<GamePods, MyGameCachedItem> _partnersGameInfoDictionary;

        /// <summary>
        /// The user's order of the pods (from UpdateCustomizedGameOrder, saved by
        /// UpdateCustomizedGameOrderAsync and read again at the start); null keeps the configs' order.
        /// </summary>
        private IEnumerable<GamePods> _customizedGameOrder;

        private IReadOnlyCollection<GamePods> _inServiceInstalledGamePodsByReleaseDate;

        private IReadOnlyCollection<GamePods> _reservedInstallationGamePods;

        /// <summary>
        /// The second flag is set while an order given is not saved yet.
        /// </summary>
        private bool _throwAnyException, _needReOrderGamesSequence;

        private bool _isInitialized;

        /// <summary>
        /// Guards against overlapping updates.
        /// </summary>
        private bool _isUpdating;

        private EventHandler _myGamesChanged;

        private IReadOnlyCollection<GamePods> _allInstalledGamePods;

        private IReadOnlyCollection<GamePods> _endOfServiceInstalledGamePods;

        private IReadOnlyCollection<GamePods> _inServiceInstalledGamePods;

        private IReadOnlyCollection<GamePods> _lastPresenceGamePods;

        private IReadOnlyCollection<GamePods> _purchaseGamePods;

        /// <summary> 
        /// 마지막 에러가 있었는지 여부
        /// </summary>
        public bool IsThrowAnyErrors => _throwAnyException;

        /// <summary>
        /// 현재 사용자의 Presence 정보로부터 계산 된 Game Pod 목록<br />
        /// null은 설치 된 된 게임이 없음을 의미
        /// </summary>
        public IReadOnlyCollection<GamePods> LastPresenceGamePods => _lastPresenceGamePods;

        /// <summary>
        /// 사용자 PC에 모든 설치된 게임의 Game Pod 목록<br />
        /// null은 설치 된 된 게임이 없음을 의미
        /// </summary>
        public IReadOnlyCollection<GamePods> AllInstalledGamePods => _allInstalledGamePods;

        /// <summary>
        /// 사용자 PC에 운영중인 게임의 Game Pod 목록<br />
        /// null은 설치 된 된 게임이 없음을 의미
        /// </summary>
        public IReadOnlyCollection<GamePods> InServiceInstalledGamePods => _inServiceInstalledGamePods;

        /// <summary>
        /// 사용자 PC에 종료된 게임의 Game Pod 목록<br />
        /// null은 설치 된 된 게임이 없음을 의미
        /// </summary>
        public IReadOnlyCollection<GamePods> EndOfServiceInstalledGamePods => _endOfServiceInstalledGamePods;

        /// <summary>
        /// 사용자 전체 게임의 Game Pod 목록<br />
        /// null은 설치 된 된 게임이 없음을 의미
        /// </summary>
        public IReadOnlyCollection<GamePods> PurchaseGamePods => _purchaseGamePods;

        /// <summary>
        /// Explicit implementation, so the event can only be reached through the interface.
        /// </summary>
        event EventHandler IMyGameService.MyGamesChanged { add => _myGamesChanged += value; remove => _myGamesChanged -= value; }

        public MyGameService(IAppServiceContainer appServiceContainer, IFileStorageService fileStorageService, IGameChecker gameChecker, ILogHandler logHandler,
            INavigationViewContext navigationViewContext, IFileConfigurationService fileConfigurationService, ExecutingOptions options,
            IManager<Formula.Data.Models.Game> gameManager, IGameInfoService gameInfoService)
        {
            _gameManager = gameManager;
            _gameInfoService = gameInfoService;
            _appServiceContainer = appServiceContainer;
            _fileStorageService = fileStorageService;
            _gameChecker = gameChecker;
            _logHandler = logHandler;
            _navigationViewContext = navigationViewContext;
            _fileConfigurationService = fileConfigurationService;
            _serviceNetwork = options.ServiceNetwork;
            _commandAppGroupCode = options.AppGroupCode;
            _partnersGameInfoDictionary = new Dictionary<GamePods, MyGameCachedItem>();
        }

        /// <summary>
        /// Pods in the user's order, then the others in the order the game configs list them, each once.
        /// </summary>
        public IEnumerable<GamePods> GetOrderedAllGame()
        {
            var order = _customizedGameOrder?.ToList() ?? new List<GamePods>();
            return GetGameConfigs().Select(x => x.GamePod).Distinct().Where(x => GetInServiceOrInstalledGameConfigs(x).Any())
                .OrderBy(x => order.Contains(x) ? order.IndexOf(x) : order.Count).ToList();
        }

        /// <summary>
        /// A visible config is in service; an ended one counts while its game is installed.
        /// </summary>
        public IEnumerable<IGameConfig> GetInServiceOrInstalledGameConfigs(GamePods gamePod) =>
            GetGameConfigs().Where(x => x.GamePod == gamePod && (x.IsVisible || _gameChecker.CheckInstallation(x.GameId))).ToList();

        /// <summary>
        /// The pod's newest installed config; with none installed, its newest config.
        /// </summary>
        public Task<IGameConfig> GetLatestGameConfigAsync(GamePods gamePod)
        {
            var gameConfigs = GetInServiceOrInstalledGameConfigs(gamePod).OrderByDescending(x => x.ReleaseDate).ToList();
            return Task.FromResult(gameConfigs.FirstOrDefault(x => _gameChecker.CheckInstallation(x.GameId)) ?? gameConfigs.FirstOrDefault());
        }

        /// <summary>
        /// The user's saved order of the games, then the games.
        /// </summary>
        public async Task InitializeAsync()
        {
            _customizedGameOrder = await _fileStorageService.GetObjectOrDefaultValueAsync<List<GamePods>>(CustomizedGameOrderKey, () => null).ConfigureAwait(false);
            await UpdateMyGamesAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// Re-reads the game configs, gives the data manager a game for each (its folder from the
        /// game info) and sorts the installed pods into in service and ended; an update already
        /// under way is not repeated.
        /// </summary>
        public async Task UpdateMyGamesAsync(bool needUpdateAll = false)
        {
            if (_isUpdating)
            {
                return;
            }

            _isUpdating = true;
            try
            {
                _gameConfigs = null;
                foreach (var config in GetGameConfigs())
                {
                    var game = _gameManager.GetOrAdd(config.GameId, () => new Formula.Data.Models.Game { GetLanguagePak = () => string.Empty });
                    game.GameId = config.GameId;
                    game.UpdateServerAddress = config.UpdateServerAddress;
                    game.UpdateServerCompanyId = config.UpdateServerCompanyId;
                    game.UseGameExecutionInfo = config.UseGameExecutionInfo;
                    await _gameInfoService.UpdateGameInfoAsync(game).ConfigureAwait(false);
                }

                var installed = GetGameConfigs().Where(x => _gameChecker.CheckInstallation(x.GameId)).ToList();
                var inService = installed.Where(x => x.IsVisible).Select(x => x.GamePod).Distinct().ToList();
                _allInstalledGamePods = installed.Select(x => x.GamePod).Distinct().ToList();
                _inServiceInstalledGamePods = inService;
                _endOfServiceInstalledGamePods = _allInstalledGamePods.Except(inService).ToList();
                // The user's games, all of them (the purchased games page lists them).
                _purchaseGamePods = GetOrderedAllGame().ToList();
                _isInitialized = true;
            }
            finally
            {
                _isUpdating = false;
            }

            _myGamesChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The pod's image in the image resource config, the one of its game's image feature first.
        /// </summary>
        public string GetGameCardImageUri(GamePods gamePod)
        {
            _fileConfigurationService.UpdateImageResourceConfig(new ServiceRegion(), out var images);
            var feature = GetGameConfigs().FirstOrDefault(x => x.GamePod == gamePod)?.ImageFeature;
            var image = images?.Where(x => x.GamePod == gamePod).OrderByDescending(x => x.Feature == feature).FirstOrDefault();
            return image?.Source ?? image?.Path;
        }

        /// <summary>
        /// The pod's game (its newest config), kept per pod.
        /// </summary>
        public MyGameCachedItem GetPartnersGameInfo(GamePods gamePods)
        {
            lock (_partnersGameInfoDictionary)
            {
                if (!_partnersGameInfoDictionary.TryGetValue(gamePods, out var item))
                {
                    var gameId = GetInServiceOrInstalledGameConfigs(gamePods).OrderByDescending(x => x.ReleaseDate).FirstOrDefault()?.GameId;
                    _partnersGameInfoDictionary[gamePods] = item = new MyGameCachedItem(gameId, gamePods);
                }

                return item;
            }
        }

        /// <summary>
        /// Saves the order given (reset: forgets it, so the configs' order is back); the game menus
        /// take the order, on the caller's thread (the views' lists are bound to them).
        /// </summary>
        public async Task UpdateCustomizedGameOrderAsync(bool isReset = false)
        {
            if (isReset)
            {
                _customizedGameOrder = null;
                await _fileStorageService.DeleteObjectAsync(CustomizedGameOrderKey);
            }
            else if (_needReOrderGamesSequence)
            {
                await _fileStorageService.AddOrUpdateObjectAsync(CustomizedGameOrderKey, _customizedGameOrder.ToList());
            }

            _needReOrderGamesSequence = false;
            _navigationViewContext.UpdateCollectionAll();
        }

        public void UpdateCustomizedGameOrder(IEnumerable<GamePods> newGameOrder)
        {
            _customizedGameOrder = newGameOrder.ToList();
            _needReOrderGamesSequence = true;
        }

        // Nothing in the build calls the members below yet: unsupported.
        public IGameConfig GetGameConfigByCommandGameId(IEnumerable<IGameConfig> gameConfigs = null, bool checkInService = true) => throw new NotSupportedException();

        /// <summary>
        /// The game of the app group code the launcher was started with, among the games in service
        /// (or, with checkInService false, among the ended ones); none without a code.
        /// </summary>
        public IGameConfig GetGameConfigByCommandAppGroupCode(bool checkInService = true) =>
            string.IsNullOrEmpty(_commandAppGroupCode)
                ? null
                : GetGameConfigs().FirstOrDefault(x => x.IsVisible == checkInService && x.AppGroupCodes?.HasAppInfo(_commandAppGroupCode) == true);

        public Task<MyGameServiceResult> GetLastPlayGameConfigsAsync(bool useLastGameCharacterData) => throw new NotSupportedException();

        public Task UpdateAllAsync() => throw new NotSupportedException();

        public Task UpdateLastPresenceGamePodsAsync() => throw new NotSupportedException();

        public Task UpdateGameDataAsync() => throw new NotSupportedException();

        public IEnumerable<PurpleHomeMenuItem> GetEnabledAndInstalledGameMenus(bool needReorder = false) => throw new NotSupportedException();

        /// <summary>
        /// Read once, and again after an update; no file gives an empty list.
        /// </summary>
        private IList<IGameConfig> GetGameConfigs()
        {
            if (_gameConfigs == null)
            {
                _fileConfigurationService.UpdateGameConfig(_serviceNetwork, (ServiceRegion) Splat.Locator.Current.GetService(typeof(ServiceRegion)) ?? new ServiceRegion(), out var gameConfigs, true);
                _gameConfigs = gameConfigs ?? new List<IGameConfig>();
            }

            return _gameConfigs;
        }
    }
}
