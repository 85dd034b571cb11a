using Formula.Data.Game;
using Formula.Data.Models;
using Formula.Services.Log.Handlers;
using ZalvoMex.Factories.ViewModel;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services.Dialog;
using System;
using System.Collections.Concurrent;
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
    }
}
