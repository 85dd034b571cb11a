using Formula.Services.Log.Handlers;

using ZalvoMex.Models;
using ZalvoMex.Services.Dialog;
using ZalvoMex.Services.Modules;
using Formula.Agents.Models;
using ZalvoMex.Exceptions;
using Formula.Domain;
using ZalvoMex.Services.WebService;
using System;
using System.Threading.Tasks;
using Formula.Data.Launcher;

namespace ZalvoMex.Services.Agent
{
    /// <summary>
    /// Runs the box tool, with timeouts and retries.
    /// </summary>
    public class PurpleBoxService : IPurpleBoxService
    {
        /// <summary>
        /// Seconds: at most 120 to run the tool, 30 by default.
        /// </summary>
        private const int MaxRunPurpleBoxTimeout = 120;
        private const int DefaultPurpleBoxTimeout = 30;
        /// <summary>
        /// Attempts before failing.
        /// </summary>
        private const int RetryCount = 3;
        private readonly IDialogMessageService _dialogMessageService;
        private readonly ILogHandler _logHandler;
        private readonly IModuleChecker _moduleChecker;
        private readonly IModuleService _moduleService;
        private readonly IModuleServiceContextManager _moduleServiceContextManager;
        private readonly IPurpleBoxSender _purpleBoxSender;
        private readonly IPurpleTalkSender _purpleTalkSender;
        private readonly ILanleDorAgentService _lanleDorAgentService;
        /// <summary>
        /// Counts runs toward the retry limit.
        /// </summary>
        private int _executionCount;
        /// <summary>
        /// The box's app id (the agent's, else the launcher's), for which the user's token is asked.
        /// </summary>
        private readonly string _appId;

        public PurpleBoxService(IDialogMessageService dialogMessageService, ILogHandler logHandler, IModuleChecker moduleChecker, IModuleService moduleService,
            IModuleServiceContextManager moduleServiceContextManager, IPurpleBoxSender purpleBoxSender, IPurpleTalkSender purpleTalkSender,
            ILanleDorAgentService lanleDorAgentService, LauncherAppConfig launcherAppConfig)
        {
            _dialogMessageService = dialogMessageService;
            _logHandler = logHandler;
            _moduleChecker = moduleChecker;
            _moduleService = moduleService;
            _moduleServiceContextManager = moduleServiceContextManager;
            _purpleBoxSender = purpleBoxSender;
            _purpleTalkSender = purpleTalkSender;
            _lanleDorAgentService = lanleDorAgentService;
            _appId = string.IsNullOrEmpty(launcherAppConfig?.PurpleAgentInfo?.AppId) ? launcherAppConfig?.AppId : launcherAppConfig.PurpleAgentInfo.AppId;
        }

        /// <summary>
        /// Asks the agent to run the box with the signed-in user's token, up to the retry count; the
        /// agent's answer is awaited the default timeout, a try at most the longest. The box module
        /// is not run while its update runs.
        /// </summary>
        public async Task<bool> ExecutePurpleBoxAsync(PurpleBoxExecuteContext purpleBoxExecuteContext)
        {
            var module = _moduleServiceContextManager.GetModuleServiceContext(Formula.Data.Modules.ModulePods.PurpleBox);
            if (module != null && await _moduleChecker.CheckUpdatingAsync(module.GameId).ConfigureAwait(false))
            {
                _logHandler.WriteLog($"[PurpleBoxService] {module.GameId} is updating: not run");
                return false;
            }

            var token = await GetTokenAsync().ConfigureAwait(false);
            var parameter = new PurpleBoxParameter
            {
                Token = token,
                PurpleBoxCode = PurpleBoxCode.Box,
                IsLogin = !string.IsNullOrEmpty(token),
                Show = purpleBoxExecuteContext?.ExecuteOption != ModuleExecuteOption.Background,
                // The agent's answer is awaited this many seconds.
                Delay = DefaultPurpleBoxTimeout,
            };
            for (_executionCount = 1; _executionCount <= RetryCount; _executionCount++)
            {
                var run = _lanleDorAgentService.RunPurpleBoxAsync(parameter);
                if (await Task.WhenAny(run, Task.Delay(TimeSpan.FromSeconds(MaxRunPurpleBoxTimeout))).ConfigureAwait(false) == run && run.Result?.Success == true)
                    return true;
                _logHandler.WriteLog($"[PurpleBoxService] run {_executionCount} failed: {(run.IsCompleted ? run.Result?.ToString() : "timeout")}");
            }

            return false;
        }

        /// <summary>
        /// Hands the box the signed-in user's token (asked for through the user's CLI gate).
        /// </summary>
        public async Task SendPurpleBoxTokenAsync()
        {
            _purpleBoxSender.SendToken(await GetTokenAsync().ConfigureAwait(false));
        }

        /// <summary>
        /// Hands the talk tool the signed-in user's token, as the box's.
        /// </summary>
        public async Task SendPurpleTalkTokenAsync()
        {
            _purpleTalkSender.SendToken(await GetTokenAsync().ConfigureAwait(false));
        }

        /// <summary>
        /// Opens the talk tool's setting page the command names, through the agent.
        /// </summary>
        public Task SendPurpleTalkSettingCommandAsync(PurpleTalkSettingCommand purpleTalkSettingCommand) =>
            _lanleDorAgentService.SendPurpleBoxMessageAsync(PurpleBoxCode.Talk, _purpleTalkSender.GetPurpleTalkSettingCommonMessage(purpleTalkSettingCommand));

        // The other talk commands and the benchmark are on no job's chain: unsupported.

        public Task SendPurpleTalkGoToCommandAsync(object info, ModuleExecuteOption moduleExecuteOption = ModuleExecuteOption.Foreground) => throw new NotSupportedException();

        public Task RunBenchmarkAsync(string appGroupCode) => throw new NotSupportedException();

        private async Task<string> GetTokenAsync()
        {
            var user = UserContext.MainUser;
            return user == null ? string.Empty : await user.GetTokenAsync(_appId).ConfigureAwait(false);
        }
    }
}
