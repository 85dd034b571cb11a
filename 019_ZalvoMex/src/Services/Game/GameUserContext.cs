using Formula.Data.Game;
using Formula.Data.Models;
using Formula.Services.Log.Handlers;
using ZalvoMex.Events.Game;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Resources;
using ZalvoMex.Services.SignIn;
using System;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows;
using DynamicData;
using static Formula.Data.PurpleOnModels;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 사용자 컨텍스트
    /// </summary>
    public sealed class GameUserContext : IGameUserContext
    {
        /// <summary>
        /// 로그 핸들러
        /// </summary>
        private readonly ILogHandler _logHandler;

        /// <summary>
        /// 서브 사용자 컨트롤러
        /// </summary>
        private readonly ISubUserController _subUserController;

        /// <summary>
        /// 게임 서브 사용자 서비스
        /// </summary>
        private readonly IGameUserProvider _gameUserProvider;
        /// <summary>
        /// 스트리밍 변경 이벤트
        /// </summary>
        private EventHandler<GameUser> _streamingChanged;
    }
}
