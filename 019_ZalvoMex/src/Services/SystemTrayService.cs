using Formula.Extensions.Reactive;
using Formula.Services.Log.Handlers;
using Formula.Storage;

using MahApps.Metro.Controls;

using ZalvoMex.AppWindows;
using ZalvoMex.Handlers;
using ZalvoMex.ViewModels;
using ZalvoMex.Views;
using ZalvoMex.Views.Dialog;

using System;
using System.Drawing;
using System.Reactive.Linq;
using System.Windows;

using Button = Formula.Views.Controls.ButtonEx;

namespace ZalvoMex.Services
{
    /// <summary>
    /// Tray icon, its menu and exit handling.
    /// </summary>
    public class SystemTrayService : ISystemTrayService, IDisposable
    {
        /// <summary>
        /// Keys for the tray menu entries.
        /// </summary>
        private const string SendErrorKey = "SendError";
        private const string PurpleOpenKey = "PURPLEOpen";
        private const string ShutdownKey = "ShutdownApp";
        private readonly AppManager _appManager;
        private readonly MaintenanceRoleCheckHandler _maintenanceRoleCheckHandler;
        private readonly ILogHandler _logHandler;
        private readonly Icon _ico;
        /// <summary>
        /// Whether error reporting is allowed in the menu.
        /// </summary>
        private bool _isEnableReport;
        private bool _disposed;
        /// <summary>
        /// WinForms tray icon; WPF has none of its own, so it must be disposed on exit or the icon
        /// lingers.
        /// </summary>
        private System.Windows.Forms.NotifyIcon _notify;
        /// <summary>
        /// Kept so the same handler can be unsubscribed later.
        /// </summary>
        private EventHandler _eventHandler;
    }
}
