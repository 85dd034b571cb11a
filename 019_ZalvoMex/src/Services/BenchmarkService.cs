/*
 * Records the benchmark dialog's state as it is reported and logs each transition with the
 * previous state, as a line of the form "[UpdateDialogStatus] old -> new".
 */
using System;
using System.Threading.Tasks;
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
        private readonly string _purpleBoxGameId;
        private readonly IProgressContextManager _progressContextManager;
        private readonly IPurpleBoxService _purpleBoxService;
        private readonly IModuleService _moduleService;
        private readonly IDialogMessageService _dialogMessageService;
        private readonly ILogHandler _logHandler;
        /// <summary>
        /// Holds the enum's zero value until the first report.
        /// </summary>
        private BenchmarkDialogStatus _benchmarkDialogStatus;
        private string _runningAppGroupCode;
        private IModuleServiceContext _moduleServiceContext;

        public BenchmarkService(ILogHandler logHandler)
        {
            _logHandler = logHandler;
        }

        /// <summary>
        /// The benchmark dialog's state, as the talk tool reports it.
        /// </summary>
        public void UpdateDialogStatus(BenchmarkDialogStatus status)
        {
            // Logged before the assignment, so the line shows the old state and then the new. A
            // null log handler skips logging, but the state still changes.
            _logHandler?.WriteLog($"[{nameof(UpdateDialogStatus)}] {_benchmarkDialogStatus} -> {status}");
            _benchmarkDialogStatus = status;
        }

        // Only the dialog state the talk tool reports is on a job's chain: the rest is unsupported.
        public void Start() => throw new NotSupportedException();

        public void Stop() => throw new NotSupportedException();

        public Task OpenBenchmarkAsync(string appGroupCode) => throw new NotSupportedException();

        public void OpenDialogOnFailed() => throw new NotSupportedException();

        public IObservable<BenchmarkServiceStatus> GetObservableStatus(string gameId) => throw new NotSupportedException();
    }
}
