using Formula.Data.Models;
using ZalvoMex.Models;

namespace ZalvoMex.Services.GameJobs
{
    /// <summary>
    /// Update context plus the options chosen for a fresh install.
    /// </summary>
    public class GameInstallContext : GameUpdateContext
    {
        private readonly GameInstallationOptions _gameInstallationOption;
    }
}
