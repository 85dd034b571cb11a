using Formula.Services.Log.Handlers;

using ZalvoMex.Models;
using ZalvoMex.Services.Dialog;
using ZalvoMex.Services.Modules;
using Formula.Agents.Models;
using ZalvoMex.Exceptions;
using Formula.Domain;
using ZalvoMex.Services.WebService;
using static Formula.Services.TaskHandler;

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
    }
}
