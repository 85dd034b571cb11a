using Autofac;
using CefSharp;
using Formula.Core.Serialize;
using Formula.Core.System;
using Formula.Database;
using Formula.Services.Log;
using Formula.Services.Log.Handlers;
using Formula.Storage;
using Formula.View.Core;
using NG.Core;
using ZalvoMex.AppManagers;
using ZalvoMex.Events;
using ZalvoMex.Infrastructure;
using ZalvoMex.Models.Sign;
using ZalvoMex.Services;
using ZalvoMex.Services.AppManagers;
using ZalvoMex.Services.Auth;
using ZalvoMex.Services.Daypass;
using ZalvoMex.Services.LogD;
using ZalvoMex.Services.Radar;
using ZalvoMex.Services.Server;
using ZalvoMex.Services.ThirdPartySignIn;
using ZalvoMex.Services.Tool;
using ZalvoMex.Services.Updaters;
using ZalvoMex.Services.Updaters.Task;
using ZalvoMex.Services.WebSocket;
using ZalvoMex.ViewModels;
using Splat;
using System;
using System.Security;
using System.Windows;
using System.Windows.Threading;
using ZalvoMex.Enums;
using ZalvoMex.Handlers;
using ZalvoMex.Services.Authenticators;
using ZalvoMex.Services.Bus;
using ZalvoMex.Services.Launcher;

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
            var app = new App();

            // Loads the resources and startup settings declared in App.xaml, so it must run before
            // Run.
            app.InitializeComponent();
            // Blocks here, running the dispatcher loop until the application shuts down.
            app.Run();
        }
    }
}
