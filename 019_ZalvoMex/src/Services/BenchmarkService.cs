using Formula.Core.Types;
using Formula.Services.Log.Handlers;
using ZalvoMex.Managers;
using ZalvoMex.Services;
using ZalvoMex.Services.Agent;
using ZalvoMex.Services.Dialog;
using ZalvoMex.Services.Modules;
using ReactiveUI;

namespace ZalvoMex.Services
{
    public partial class BenchmarkService : ReactiveObject, IBenchmarkService
    {
        /// <summary>
        /// Runs benchmarks through the box service and module updates.
        /// </summary>
        private readonly string _purpleBoxGameId;
        private readonly IProgressContextManager _progressContextManager;
        private readonly IPurpleBoxService _purpleBoxService;
        private readonly IModuleService _moduleService;
        private readonly IDialogMessageService _dialogMessageService;
        private readonly ILogHandler _logHandler;
        private BenchmarkDialogStatus _benchmarkDialogStatus;
        private string _runningAppGroupCode;
        private IModuleServiceContext _moduleServiceContext;
    }
}
