using System;
using System.Linq.Expressions;
using System.Reactive.Linq;
using System.Collections.Generic;

using ReactiveUI;
using Formula.Data.Game;
using Formula.Storage;
using Formula.Services.Log.Handlers;
using Formula.Core.Handlers;
using Formula.Core.Types;
using Formula.Data.Models;

using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Managers;
using ZalvoMex.Handlers;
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
        private readonly IAppServiceContainer _appServiceContainer;

        private readonly IFileStorageService _fileStorageService;

        private readonly IGameChecker _gameChecker;

        private readonly ILogHandler _logHandler;

        private readonly INavigationViewContext _navigationViewContext;

        /// <summary>
        /// Cache for GetPartnersGameInfo, keyed by pod.
        /// </summary>
        private readonly IDictionary<GamePods, MyGameCachedItem> _partnersGameInfoDictionary;

        /// <summary>
        /// Unsaved custom order from UpdateCustomizedGameOrder, applied on the next reload.
        /// </summary>
        private IEnumerable<GamePods> _customizedGameOrder;

        private IReadOnlyCollection<GamePods> _inServiceInstalledGamePodsByReleaseDate;

        private IReadOnlyCollection<GamePods> _reservedInstallationGamePods;

        /// <summary>
        /// The second flag asks for the game order to be rebuilt on the next update.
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
    }
}
