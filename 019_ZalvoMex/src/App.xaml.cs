using Autofac;
using Formula.Services.Log;
using Formula.Services.Log.Handlers;
using Formula.Storage;
using Formula.View.Core;
using ZalvoMex.Infrastructure;
using ZalvoMex.Services;
using ZalvoMex.ViewModels;
using Splat;
using System;
using System.Security;
using System.Windows;
using System.Windows.Threading;
using ZalvoMex.Handlers;

namespace ZalvoMex
{
    public partial class App : Application, IDisposable
    {
        /// <summary>
        /// Fixed prefix in URI scheme form, trailing colon included, so comparisons must match that
        /// exact text.
        /// </summary>
        private const string WebRegistryStart = "nc-purple:";
        private IReadonlyDependencyResolver _container;
        private bool _isDisposed;
        private ILogHandler _logHandler;

        /// <summary>
        /// WPF needs its UI thread in a single-threaded apartment; without this attribute, creating
        /// the App or any window fails.
        /// </summary>
        [STAThread]
        public static void Main(string[] param)
        {
            // A second start (the program again, or a nc-purple: link) hands its arguments to the
            // launcher already running, and ends.
            if (LauncherActivator.SendToRunningLauncher(param))
            {
                return;
            }
            var app = new App();

            // Loads the resources and startup settings declared in App.xaml, so it must run before
            // Run.
            app.InitializeComponent();
            // Blocks here, running the dispatcher loop until the application shuts down.
            app.Run();
        }
    }
}
