using Formula.Core.Extensions;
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
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Security.Principal;
using System.Threading.Tasks;
using Formula.Data.GameServices;
using Formula.States.Data;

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

        /// <summary>
        /// Hears the end of the game's process: the game is playable again.
        /// </summary>
        private readonly IGameStatusManager _gameStatusManager;

        public PcGameExecutor(IGameStatusManager gameStatusManager, ILogHandler logHandler = null) : base(logHandler)
        {
            _gameStatusManager = gameStatusManager;
        }

        /// <summary>
        /// Starts the game's executable in its folder with the arguments built for the user; the
        /// game is playing once its process runs, and playable again once it exits. A process that
        /// does not start ends the job with an error.
        /// </summary>
        protected override async Task<bool> StartCoreAsync()
        {
            var context = GetUserContext();
            var exe = context.GameExeFileInfo.RunGameExe;
            try
            {
                var process = Process.Start(new ProcessStartInfo(exe, context.GameArgumentsInfo?.ToString() ?? string.Empty)
                {
                    UseShellExecute = false,
                    WorkingDirectory = Path.GetDirectoryName(exe),
                });
                LogHandler?.WriteLog($"[{nameof(PcGameExecutor)}] {GameId} started {exe} ({process?.Id})");
                // Playing is set here, before the exit's Playable, not by the job's result, which the
                // status manager hears later and which sets no status (SetRunGameStateAsync).
                await _gameStatusManager.SetGameServiceStatusAsync(GameId, GameServiceStatus.Playing).ConfigureAwait(false);
                OnCompleted(new GameStateResult(GameId, GameServiceStatus.Playing));
                _ = process.WaitForExitAsync().ContinueWith(t => _gameStatusManager.SetGameServiceStatusAsync(GameId, GameServiceStatus.Playable));
                return true;
            }
            catch (Exception e) when (e is Win32Exception || e is InvalidOperationException || e is FileNotFoundException)
            {
                OnCompleted(new GameStateResult(GameId, new StateJobError(e.Message, exception: e)));
                return false;
            }
        }

        protected override void ValidateUserContext(GameExecuteContext userContext)
        {
        }
    }
}
