/*
 * Runs the remote-play module by starting its proxy through the remote-play service instead of the
 * agent, and exits it by closing the proxy. Running is judged by the service's proxy connection,
 * which is made after a delay, so CheckRunAsync can read false right after ExecuteAsync returned
 * true.
 */
using System;
using System.Threading.Tasks;
using Formula.Services.Log.Handlers;
using ZalvoMex.Models;
using ZalvoMex.Services.Agent;
using ZalvoMex.Services.PurpleOn;

namespace ZalvoMex.Services.Modules
{
    public class PurpleOnExecutor : ModuleExecutor
    {
        private readonly Lazy<IPurpleOnService> _lazyPurpleOnService;

        public PurpleOnExecutor(Lazy<ILanleDorAgentService> lazyLanleDorAgentService, string gameId, ILogHandler logHandler, Lazy<IPurpleOnService> lazyPurpleOnService)
            : base(lazyLanleDorAgentService, gameId, logHandler)
        {
            _lazyPurpleOnService = lazyPurpleOnService;
        }

        /// <summary>
        /// Starts the proxy program; it connects on its own once it listens.
        /// </summary>
        public override Task<bool> ExecuteAsync(ModuleExecuteContext moduleExecuteContext)
        {
            _lazyPurpleOnService.Value.ProxyStart();
            // Always true: ProxyStart reports nothing back, so a missing module or a failed
            // connect shows only in the log.
            return Task.FromResult(true);
        }

        public override Task<bool> ExitAsync()
        {
            _lazyPurpleOnService.Value.ProxyClose();
            return Task.FromResult(true);
        }

        public override Task<bool> CheckRunAsync() => Task.FromResult(_lazyPurpleOnService.Value.IsConnected);
    }
}
