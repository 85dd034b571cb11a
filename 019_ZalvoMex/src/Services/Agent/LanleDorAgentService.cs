using Formula.Agents.Handlers;
using Formula.Agents.Managers;
using Formula.Core.Handlers;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform;
using Newtonsoft.Json;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.SignIn;
using System;
using System.Reactive.Linq;
using System.Text.Json;
using System.Windows;

namespace ZalvoMex.Services.Agent
{
    /// <summary>
    /// Purple 존에셋 에이전트 서비스
    /// </summary>
    public sealed class LanleDorAgentService : LanleDorAgentEventHandlerBase, IDisposable, ILanleDorAgentService
    {
        /// <summary>
        /// Purple Box 게임 ID
        /// </summary>
        private const string PurpleBoxGameId = "PurpleBox";

        /// <summary>
        /// 은닉키
        /// </summary>
        private string _shortcutBossKey;

        /// <summary>
        /// App 매니저
        /// </summary>
        private readonly AppManager _appManager;

        /// <summary>
        /// 핵심 속성 핸들러
        /// </summary>
        private readonly ICorePropertyHandler _corePropertyHandler;

        /// <summary>
        /// 게임 사용자 특성 핸들러
        /// </summary>
        private readonly IGameUserCharacterHandler _gameUserCharacterHandler;

        /// <summary>
        /// 지연된 게임 사용자 컨텍스트
        /// </summary>
        private readonly Lazy<IGameUserContext> _lazyGameUserContext;

        /// <summary>
        /// 지연된 Purple 토크 센더
        /// </summary>
        private readonly Lazy<IPurpleTalkSender> _lazyPurpleTalkSender;

        /// <summary>
        /// Purple 박스 처리 매니저
        /// </summary>
        private readonly PurpleBoxHandlerManager _purpleBoxHandlerManager;

        /// <summary>
        /// Purple 존 에이전트 오류 로거
        /// </summary>
        private readonly ILanleDorAgentLogger _lanleDorAgentLogger;

        /// <summary>
        /// Purple 존 에이전트 매니저
        /// </summary>
        private readonly LanleDorAgentManager _lanleDorAgentManager;

        /// <summary>
        /// 메인 사용자
        /// </summary>
        private MainUser _mainUser;

        /// <summary>
        /// 메인 사용자 항목 키
        /// </summary>
        private string _mainUserGuid;

        /// <summary>
        /// 해제 여부
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// 에이전트 이벤트
        /// </summary>
        private EventHandler<EventArgs> _agentEvent;

        /// <summary>
        /// 에이전트 상태 변경 이벤트
        /// </summary>
        private EventHandler<bool> _agentStateChanged;
    }
}
