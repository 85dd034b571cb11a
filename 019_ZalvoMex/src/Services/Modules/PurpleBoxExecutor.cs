using System;
using ZalvoMex.Services.Agent;

namespace ZalvoMex.Services.Modules
{
    /// <summary>
    /// Executor that uses _lock and _isBusy so only one execution runs at a time.
    /// </summary>
    public class PurpleBoxExecutor : ModuleExecutor
    {
        private readonly object _lock;
        private readonly Lazy<IPurpleBoxService> _lazyPurpleBoxService;
        private bool _isBusy;
    }
}
