using Formula.Data.Game;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform;
using Formula.Services.Platform.Data;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services.Dialog;
using ZalvoMex.Services.GameJobs;
using ZalvoMex.Services.Logging;
using System.Reactive.Concurrency;
using System.Reactive.Linq;


namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 플레이 컨트롤러 클래스
    /// </summary>
    public class GamePlayController : IGamePlayController
    {
        /// <summary>
        /// 다이얼로그 메시지 서비스
        /// </summary>
        private readonly IDialogMessageService _dialogMessageService;

        /// <summary>
        /// 게임 인자 팩토리
        /// </summary>
        private readonly IGameArgumentsFactory _gameArgumentsFactory;
        /// <summary>
        /// 게임 작업 빌더 팩토리
        /// </summary>
        private readonly IGameJobBuilderFactory _gameJobBuilderFactory;

        /// <summary>
        /// 게임 작업 파이프라인
        /// </summary>
        private readonly IGameJobPipeline _gameJobPipeline;

        /// <summary>
        /// 게임 로거
        /// </summary>
        private readonly IGameLogger _gameLogger;

        /// <summary>
        /// Game 서비스 상태 제공자
        /// </summary>
        private readonly IGameServiceStatusProvider _gameServiceStatusProvider;

        /// <summary>
        /// 동기화 객체
        /// </summary>
        private readonly object _lock;

        /// <summary>
        /// Purple 데이터 매니저
        /// </summary>
        private readonly IPurpleDataManager _purpleDataManager;

        /// <summary>
        /// 시작 여부
        /// </summary>
        private bool _isStarted;
    }
}
