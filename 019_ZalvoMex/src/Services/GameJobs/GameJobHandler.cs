using Formula.Data.GameServices;
using Formula.Data.Models;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using NL.Framework.Utilities;
using System;
using System.Threading.Tasks;
using ZalvoMex.Services.Logging;
using Formula.Services.Log.Handlers;

namespace ZalvoMex.Services.GameJobs
{
    /// <summary>
    /// Forwards job state, progress, completion and error to async callbacks. With _useProgress
    /// false no progress is sent.
    /// </summary>
    public class GameJobHandler<TProgress, TResult>
        where TProgress : GameStateProgress, new()
        where TResult : GameStateResult
    {
        private readonly Func<GameJobState, Task> _changeAction;

        private readonly Func<GameJobResult, Task> _completedAction;

        private readonly Func<GameJobResult, Task> _errorAction;
       
        /// <summary>
        /// Guards _currentProgress and _isStarted, since progress and completion can arrive on
        /// different threads.
        /// </summary>
        private readonly object _lock = new object();

        private readonly Func<GameJobProgress, Task> _progressAction;

        private readonly bool _useProgress;

        private TProgress _currentProgress;

        private bool _isStarted;

        /// <summary>
        /// Used to detect status changes so unchanged states are not reported again.
        /// </summary>
        private GameServiceStatus _lastGameServiceStatus;

        /// <summary>
        /// Position of this job in a rolled-up sequence; _percentage is its share of overall
        /// progress.
        /// </summary>
        private readonly int _order;

        private readonly int _percentage;

        private readonly string _gameId;

        private readonly string _userCode;

        private readonly UpdateMode _updateMode;
        
        private readonly UpdateRequestType _updateRequestType;
    }
}
