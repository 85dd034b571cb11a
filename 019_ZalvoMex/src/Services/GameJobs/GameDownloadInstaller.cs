using Formula;
using Formula.Data.GameServices;
using Formula.Install;
using Formula.Install.Executor;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services.UpdateSystem;

namespace ZalvoMex.Services.GameJobs
{
    /// <summary>
    /// Downloads an installer and runs it, checking the installation at a fixed interval.
    /// </summary>
    public class GameDownloadInstaller : GameDownloadInstallerBase
    {
        /// <summary>
        /// Installation is checked every 2 seconds.
        /// </summary>
        private const int CheckInstallationIntervalSeconds = 2;
        /// <summary>
        /// File name used for the installer when no other name is given.
        /// </summary>
        private const string DefaultInstallerFileName = "setup.exe";
        private readonly double _checkInstallationInterval;
        private readonly IInstallerExecutorFactory _installerExecutorFactory;
        private readonly IUpdateInfoChecker _updateInfoChecker;
        /// <summary>
        /// Not readonly, so a new executor can be made for each install run.
        /// </summary>
        private IInstallerExecutor _installerExecutor;
    }
}
