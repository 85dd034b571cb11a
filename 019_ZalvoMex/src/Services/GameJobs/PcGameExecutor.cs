using Formula.Core.Handlers;
using Formula.Data.Models;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform;
using Formula.Services.Platform.Data;
using ZalvoMex.Handlers;
using ZalvoMex.Helpers;
using ZalvoMex.Services.Agent;
using ZalvoMex.Services.Dialog;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.Logging;
using ZalvoMex.Services.Modules;
using System;
using System.Security.Principal;

namespace ZalvoMex.Services.GameJobs
{
    /// <summary>
    /// Launches PC games. Waits up to ProcessWaitingTimeout ms (120000 = 2 minutes) for the
    /// process.
    /// </summary>
    public class PcGameExecutor : GameExecutorBase<GameExecuteContext>
    {
        private const int ProcessWaitingTimeout = 120000;

        private readonly ICorePropertyHandler _corePropertyHandler;

        private readonly GameSettingHandler _gameSettingHandler;

        private readonly IGameUserContext _gameUserContext;

        private readonly IModuleChecker _moduleChecker;

        private readonly ILanleDorAgentService _lanleDorAgentService;

        /// <summary>
        /// Random source kept as a field, so values taken in quick succession are not repeated
        /// seeds.
        /// </summary>
        private readonly Random _lanleDorRandom;

        private readonly IRoleOptionProvider _roleOptionProvider;

        private readonly ISharedMemoryHandler _sharedMemoryHandler;

        protected override void ValidateUserContext(GameExecuteContext userContext)
        {
        }
    }
}
