/*
 * Base for client installers: it keeps the installer path and one TaskCompletionSource that
 * subclasses complete from process events. The base ExecuteAsync only returns that task, so the
 * task stays pending unless a subclass completes it.
 */
using System.Threading.Tasks;
using Formula.Data.GameServices;

namespace Formula.Install
{
    /// <summary>
    /// client installer.
    /// </summary>
    public class ClientInstaller : IClientInstaller
    {
        /// <summary>
        /// client install path.
        /// </summary>
        public string InstallPath { get; }

        protected TaskCompletionSource<GameServiceStatus> TaskCompletionSource { get; }

        public ClientInstaller(string installPath)
        {
            InstallPath = installPath;
            TaskCompletionSource = new TaskCompletionSource<GameServiceStatus>();
        }

        /// <inheritdoc cref="IClientInstaller"/>
        public virtual Task<GameServiceStatus> ExecuteAsync()
        {
            return TaskCompletionSource.Task;
        }
    }
}
