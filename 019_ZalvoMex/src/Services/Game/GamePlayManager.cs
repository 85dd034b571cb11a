using Formula.Data.Game;
using Formula.Data.Models;
using Formula.Services.Log.Handlers;
using Formula.View.Core;
using ZalvoMex.Handlers;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services.Dialog;
using ZalvoMex.Services.Logging;
using ZalvoMex.Services.Notifications;
using ZalvoMex.Services.Script;
using ZalvoMex.Services.UpdateCenter;
using System.Windows;


namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 플레이 매니저
    /// </summary>
    public sealed class GamePlayManager : IGamePlayManager
    {
        /// <summary>
        /// 앱 설정 프로세서
        /// </summary>
        private readonly AppSettingProcessor _appSettingProcessor;

        /// <summary>
        /// 클라우드 파일 동기화 컨트롤러
        /// </summary>
        private readonly ICloudFileSyncController _cloudFileSyncController;

        /// <summary>
        /// 다이얼로그 메시지 서비스
        /// </summary>
        private readonly IDialogMessageService _dialogMessage;

        /// <summary>
        /// 게임 상태 확인자
        /// </summary>
        private readonly IGameChecker _gameChecker;

        /// <summary>
        /// 게임 로거
        /// </summary>
        private readonly IGameLogger _gameLogger;

        /// <summary>
        /// 게임 플레이 컨트롤러
        /// </summary>
        private readonly IGamePlayController _gamePlayController;

        /// <summary>
        /// 게임 실행 준비 서비스
        /// </summary>
        private readonly IGamePlayPreparationService _gamePlayPreparationService;

        /// <summary>
        /// 게임 서비스 상태 제공자
        /// </summary>
        private readonly IGameServiceStatusProvider _gameServiceStatusProvider;

        /// <summary>
        /// 게임 상태 관리자
        /// </summary>
        private readonly IGameStatusManager _gameStatusManager;

        /// <summary>
        /// 게임 사용자 컨텍스트
        /// </summary>
        private readonly IGameUserContext _gameUserContext;

        /// <summary>
        /// 점검 핸들러
        /// </summary>
        private readonly IMaintenanceHandler _maintenanceHandler;
        /// <summary>
        /// PurpleBox 게임 정보 서비스
        /// </summary>
        private readonly IMyGameService _myGameService;

        /// <summary>
        /// 뷰 이동 서비스
        /// </summary>
        private readonly INavigateService _navigateService;

        /// <summary>
        /// Purple 데이터 매니저
        /// </summary>
        private readonly IPurpleDataManager _purpleDataManager;

        /// <summary>
        /// 스크립트 서비스
        /// </summary>
        private readonly IPurpleScriptService _purpleScriptService;

        /// <summary>
        /// 요구사항 패키지 서비스
        /// </summary>
        private readonly IRequirementPackageService _requirementPackageService;

        /// <summary>
        /// 시스템 푸시 메시지 서비스
        /// </summary>
        private readonly ISystemPushMessageService _systemPushMessageService;

        /// <summary>
        /// 업데이트 센터 컨텍스트 반환자
        /// </summary>
        private readonly IUpdateCenterContextSupplier _updateCenterContextSupplier;
    }
}
