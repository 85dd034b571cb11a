using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using Formula.Services.Log.Handlers;
using Xunit;
using ZalvoMex.Services;
using ZalvoMex.Services.SignIn;

namespace ZalvoMex.Tests.Support
{
    /// <summary>
    /// The program's app manager, with the shell windows it opens (WPF: NavigateService cannot
    /// load here) written down rather than shown.
    /// </summary>
    internal sealed class ShellNavigation : AppManager
    {
        public ShellNavigation(ILauncherActivatorFactory launcherActivatorFactory, Lazy<INotificationService> lazyNotificationService, ILogHandler logHandler,
            IRestartSignInInfoService restartSignInInfoService)
            : base(launcherActivatorFactory, lazyNotificationService, logHandler, null, restartSignInInfoService)
        {
        }

        public ConcurrentQueue<string> Windows { get; } = new ConcurrentQueue<string>();

        public async Task WaitForAsync(string shell)
        {
            for (var i = 0; i < 300 && !Windows.Contains(shell); i++)
                await Task.Delay(100);
            Assert.Contains(shell, Windows);
        }

        /// <summary>
        /// The view model each shell was routed to, by the shell's name.
        /// </summary>
        public ConcurrentDictionary<string, string> Routes { get; } = new ConcurrentDictionary<string, string>();

        protected override Task OpenShellAsync<TShellViewModel, TViewModel>()
        {
            Routes[typeof(TShellViewModel).Name] = typeof(TViewModel).Name;
            return OpenShellAsync<TShellViewModel>();
        }

        protected override Task OpenShellAsync<TShellViewModel>()
        {
            Windows.Enqueue(typeof(TShellViewModel).Name);
            return Task.CompletedTask;
        }
    }
}
