using System;
using ZalvoMex.Models;
using ZalvoMex.Services.PurpleOn;

namespace ZalvoMex.Services.Modules
{
    /// <summary>
    /// Executor that starts the remote-play module.
    /// </summary>
    public class PurpleOnExecutor : ModuleExecutor
    {
        private readonly Lazy<IPurpleOnService> _lazyPurpleOnService;
    }
}
