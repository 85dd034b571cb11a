using System;
using System.Threading.Tasks;
using ZalvoMex.Models;

namespace ZalvoMex.Services.GameJobs
{
    /// <summary>
    /// Job handler for starting a game.
    /// </summary>
    public class GameExecuteJobHandler : GameJobHandler<GameStateProgress, GameStateResult>
    {
        public GameExecuteJobHandler(string gameId, string userCode, Func<GameJobState, Task> changeAction, Func<GameJobProgress, Task> progressAction,
            Func<GameJobResult, Task> completedAction, Func<GameJobResult, Task> errorAction, bool useProgress = true, int order = 0, int percentage = 100,
            UpdateMode updateMode = default, UpdateRequestType updateRequestType = default)
            : base(gameId, userCode, changeAction, progressAction, completedAction, errorAction, useProgress, order, percentage, updateMode, updateRequestType)
        {
        }
    }
}
