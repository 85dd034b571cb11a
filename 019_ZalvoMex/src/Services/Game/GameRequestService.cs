using Formula.Core;
using Formula.Data.Models;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.PolicyValidator;
using ZalvoMex.Services.Install;
using System;
using System.Collections.Concurrent;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 요청 서비스
    /// </summary>
    public sealed class GameRequestService : IGameRequestService, IDisposable
    {
        /// <summary>
        /// 게임 자동 처리기
        /// </summary>
        private readonly GameAutoService _gameAutoService;

        /// <summary>
        /// 게임 플레이 매니저
        /// </summary>
        private readonly IGamePlayManager _gamePlayManager;

        /// <summary>
        /// 게임 컨텍스트
        /// </summary>
        private readonly IGameContext _gameContext;

        /// <summary>
        /// 식별 서비스
        /// </summary>
        private readonly IIdentificationService _identificationService;

        /// <summary>
        /// 비동기 잠금
        /// </summary>
        private readonly AsyncLock _asyncLock;

        /// <summary>
        /// 로그 핸들러
        /// </summary>
        private readonly ILogHandler _logHandler;

        /// <summary>
        /// 동기화 개체
        /// </summary>
        private readonly object _lock;

        /// <summary>
        /// 요청 큐
        /// </summary>
        private readonly ConcurrentQueue<IGameRequest> _requestQueue;

        /// <summary>
        /// 프로모션 서비스
        /// </summary>
        private readonly IPromotionService _promotionService;

        /// <summary>
        /// 서브 사용자 컨트롤러
        /// </summary>
        private readonly ISubUserController _subUserController;

        /// <summary>
        /// 예약 설치 서비스
        /// </summary>
        private readonly IReservedInstallationService _reservedInstallationService;

        /// <summary>
        /// 시작 여부
        /// </summary>
        private bool _isStarted;
    }
}
