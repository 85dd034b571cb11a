using AutoMapper;
using Formula.Core;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform;
using Formula.Services.Platform.Data;
using Formula.View.Core;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Properties;
using ZalvoMex.Services.Dialog;
using ZalvoMex.Services.Install;
using ZalvoMex.Services.Logging;
using ZalvoMex.Services.Menu;
using ZalvoMex.Services.UpdateCenter;
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 자동 시작 서비스
    /// </summary>
    public class GameAutoService
    {
        /// <summary>
        /// 전면 화면 컨트롤러
        /// </summary>
        private readonly IFrontViewController _frontViewController;

        /// <summary>
        /// 게임 업데이트 가능 서비스
        /// </summary>
        private readonly IGameUpdatableService _gameUpdatableService;

        /// <summary>
        /// 지연된 게임 플레이 매니저
        /// </summary>
        private readonly Lazy<IGamePlayManager> _lazyGamePlayManager;

        /// <summary>
        /// 게임 상태 확인자
        /// </summary>
        private readonly IGameChecker _gameChecker;

        /// <summary>
        /// 로그 핸들러
        /// </summary>
        private readonly ILogHandler _logHandler;

        /// <summary>
        /// 업데이트 센터 컨텍스트 반환자
        /// </summary>
        private readonly IUpdateCenterContextSupplier _updateCenterContextSupplier;
        
        /// <summary>
        /// Purple 게임 정보 서비스
        /// </summary>
        private readonly IMyGameService _myGameService;

        /// <summary>
        /// 기본 메뉴 핸들러
        /// </summary>
        private readonly IDefaultMenuHandler _defaultMenuHandler;

        /// <summary>
        /// 게임 설정 저장 서비스
        /// </summary>
        private readonly IGameSettingStorageService _gameSettingStorageService;

        /// <summary>
        /// 예약 설치 서비스
        /// </summary>
        private readonly IReservedInstallationService _reservedInstallationService;

        /// <summary>
        /// Takes what the implemented members use; the other collaborators above come in with the
        /// members that need them.
        /// </summary>
        public GameAutoService(Lazy<IGamePlayManager> lazyGamePlayManager, IGameChecker gameChecker, ILogHandler logHandler)
        {
            _lazyGamePlayManager = lazyGamePlayManager;
            _gameChecker = gameChecker;
            _logHandler = logHandler;
        }

        /// <summary>
        /// A game the user asked to start (a link or a second start) runs for the signed-in user;
        /// one that needs an update runs once its update ends. A game not installed is installed
        /// as the game screen's Start does it (the install options show over the window).
        /// </summary>
        public async Task RunAsync(string gameId)
        {
            var gamePlayManager = _lazyGamePlayManager.Value;
            if (!_gameChecker.CheckInstallation(gameId))
            {
                await gamePlayManager.StartInstallAsync(gameId, UpdateRequestType.Normal).ConfigureAwait(false);
                return;
            }
            var userId = UserContext.MainUser?.Info?.UserId;
            var needsUpdate = await gamePlayManager.NeedsUpdateAsync(gameId).ConfigureAwait(false);
            _logHandler.WriteLog($"[{nameof(GameAutoService)}] {gameId} needs update: {needsUpdate}");
            if (needsUpdate)
                await gamePlayManager.StartUpdateAsync(userId, gameId, UpdateRequestType.Normal, autoRun: true).ConfigureAwait(false);
            else
                await gamePlayManager.RunGameAsync(userId, gameId).ConfigureAwait(false);
        }
    }
}
