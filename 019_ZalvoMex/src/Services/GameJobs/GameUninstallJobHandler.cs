using Formula.Data.Models;
using Formula.Data.Models.Extensions;
using Formula.Services.Log.Handlers;
using ZalvoMex.Managers;
using ZalvoMex.Services.Install;
using NL.Framework.Utilities;
using ZalvoMex.Services.Logging;

namespace ZalvoMex.Services.GameJobs
{
    /// <summary>
    /// Uninstall job handler. Files matching _keepFilePattern are kept, and rollback undoes a
    /// failed install.
    /// </summary>
    public class GameUninstallJobHandler : GameJobHandler<GameStateProgress, GameUninstallResult>
    {
        private readonly bool _forcedly;

        private readonly bool _rollback;

        private readonly string _keepFilePattern;
    }
}
