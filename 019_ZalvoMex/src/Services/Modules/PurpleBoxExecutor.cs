/*
 * Runs the box module through the box service rather than the agent, and exits and checks it
 * through the agent's box-specific calls. A busy flag guarded by a lock lets only one run be under
 * way per executor.
 */
using System;
using System.Threading.Tasks;
using Formula.Agents.Models;
using Formula.Services.Log.Handlers;
using ZalvoMex.Services.Agent;

namespace ZalvoMex.Services.Modules
{
    public class PurpleBoxExecutor : ModuleExecutor
    {
        private readonly object _lock;
        private readonly Lazy<IPurpleBoxService> _lazyPurpleBoxService;
        private bool _isBusy;

        public PurpleBoxExecutor(Lazy<ILanleDorAgentService> lazyLanleDorAgentService, string gameId, ILogHandler logHandler, Lazy<IPurpleBoxService> lazyPurpleBoxService)
            : base(lazyLanleDorAgentService, gameId, logHandler)
        {
            _lazyPurpleBoxService = lazyPurpleBoxService;
            _lock = new object();
        }

        /// <summary>
        /// A run asked while another is under way is refused.
        /// </summary>
        public override async Task<bool> ExecuteAsync(ModuleExecuteContext moduleExecuteContext)
        {
            lock (_lock)
            {
                if (_isBusy)
                    return false;
                // Set within the same lock as the check, so two concurrent calls cannot both pass
                // it.
                _isBusy = true;
            }

            try
            {
                // A null context, or one of another type, is replaced by an empty
                // PurpleBoxExecuteContext.
                return await _lazyPurpleBoxService.Value.ExecutePurpleBoxAsync(moduleExecuteContext as PurpleBoxExecuteContext ?? new PurpleBoxExecuteContext())
                    .ConfigureAwait(false);
            }
            finally
            {
                // Cleared in finally, so a run that throws does not leave later runs refused.
                lock (_lock)
                    _isBusy = false;
            }
        }

        public override Task<bool> ExitAsync() => LanleDorAgentService.ClosePurpleBoxAsync();

        public override Task<bool> CheckRunAsync() => LanleDorAgentService.CheckRunPurpleBoxAsync(PurpleBoxCode.Box);
    }
}
