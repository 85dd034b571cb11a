using System.Collections.Concurrent;
using System.Reactive.Disposables;

using Formula.Core;
using Formula.Services.Log.Handlers;

using ZalvoMex.Services.Presenters;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// Handles game play state using the user context, presenters and progress contexts.
    /// </summary>
    public class GamePlayStateHandler : IGamePlayStateHandler
    {
        private readonly IGameUserContext _gameUserContext;
        private readonly IPresenterServiceProvider _presenterServiceProvider;
        private readonly IProgressContextManager _progressContextManager;
    }
}
