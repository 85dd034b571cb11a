/*
 * Owns the Windows Forms tray icon. Create builds it once, with an open entry, an optional
 * error-report entry and a shutdown entry, and RemoveSystemTray removes it. Normalize shows,
 * restores and activates the main window, then raises Normalized. Minimize makes sure the icon
 * exists, then hides the window. The tray tip is taken from the main window's title.
 */
using Formula.Services.Log.Handlers;
using Formula.Storage;

using MahApps.Metro.Controls;

using ZalvoMex.Handlers;
using ZalvoMex.ViewModels;
using ZalvoMex.Views;

using System;
using System.Drawing;
using System.Reactive.Linq;
using System.Windows;


namespace ZalvoMex.Services
{
    public class SystemTrayService : ISystemTrayService, IDisposable
    {
        private const string SendErrorKey = "SendError";
        private const string PurpleOpenKey = "PURPLEOpen";
        private const string ShutdownKey = "ShutdownApp";
        private readonly AppManager _appManager;
        private readonly MaintenanceRoleCheckHandler _maintenanceRoleCheckHandler;
        private readonly ILogHandler _logHandler;
        private readonly Icon _ico;
        private bool _isEnableReport;
        private bool _disposed;
        private System.Windows.Forms.NotifyIcon _notify;
        private EventHandler _eventHandler;

        /// <summary>
        /// The error report is offered when the config names its storage.
        /// </summary>
        public SystemTrayService(AppManager appManager, MaintenanceRoleCheckHandler maintenanceRoleCheckHandler, ILogHandler logHandler, Icon ico,
            Formula.Data.Launcher.LauncherAppConfig launcherAppConfig)
        {
            _appManager = appManager;
            _maintenanceRoleCheckHandler = maintenanceRoleCheckHandler;
            _logHandler = logHandler;
            _ico = ico;
            // Fixed at construction; Create reads it when building the menu.
            _isEnableReport = launcherAppConfig?.ErrorReportConfigInfo != null;
        }

        public event EventHandler Normalized;

        /// <summary>
        /// Shows the tray icon: a double click or "open" brings the window back, "send error" (when
        /// the report is offered) opens the error dialog, "shutdown" ends the app.
        /// </summary>
        public void Create()
        {
            // An existing icon is kept, so NotificationService's constructor and Minimize can both
            // call Create.
            if (_notify != null)
                return;

            _notify = new System.Windows.Forms.NotifyIcon { Icon = _ico, ContextMenuStrip = new System.Windows.Forms.ContextMenuStrip() };
            // Menu texts are looked up once, in the current UI culture, when the icon is built.
            _notify.ContextMenuStrip.Items.Add(ZalvoMex.Common.LocalizationEx.GetUiString(PurpleOpenKey, System.Globalization.CultureInfo.CurrentUICulture), null, (s, e) => Normalize());
            // The error dialog task is not awaited, and each click makes a new exception handler.
            if (_isEnableReport)
                _notify.ContextMenuStrip.Items.Add(ZalvoMex.Common.LocalizationEx.GetUiString(SendErrorKey, System.Globalization.CultureInfo.CurrentUICulture), null,
                    (s, e) => _ = new UnhandledExceptionHandler(_logHandler).ShowErrorDialogAsync(null));
            // Shutdown ends the WPF application directly.
            _notify.ContextMenuStrip.Items.Add(ZalvoMex.Common.LocalizationEx.GetUiString(ShutdownKey, System.Globalization.CultureInfo.CurrentUICulture), null, (s, e) => Application.Current.Shutdown());
            // Kept in a field so RemoveSystemTray can detach the same delegate.
            _eventHandler = (s, e) => Normalize();
            _notify.DoubleClick += _eventHandler;
            SetTrayText();
            // The icon becomes visible only after its menu and text are set.
            _notify.Visible = true;
        }

        /// <summary>
        /// On the window's thread: a game's start asks it from the thread its run ended on.
        /// </summary>
        public void Minimize() => Application.Current.Dispatcher.Invoke(() =>
        {
            // Create runs first, so a hidden window always has a tray icon to bring it back.
            Create();
            Application.Current.MainWindow?.Hide();
        });

        public void Normalize()
        {
            var window = Application.Current.MainWindow;
            if (window != null)
            {
                // Show comes before the state change and Activate brings the window forward. A
                // null MainWindow skips this, but Normalized is still raised.
                window.Show();
                if (window.WindowState == WindowState.Minimized)
                    window.WindowState = WindowState.Normal;
                window.Activate();
            }

            Normalized?.Invoke(this, EventArgs.Empty);
        }

        public void RemoveSystemTray()
        {
            if (_notify == null)
                return;

            // The icon is detached and hidden before disposal. The field is then reset, so a later
            // Create can build a new icon.
            _notify.DoubleClick -= _eventHandler;
            _notify.Visible = false;
            _notify.Dispose();
            _notify = null;
        }

        /// <summary>
        /// The tray tip is the main window's title (the tray allows at most 63 characters).
        /// </summary>
        public void SetTrayText()
        {
            if (_notify == null)
                return;

            var text = Application.Current.MainWindow?.Title ?? string.Empty;
            // Example: a 70-character title is cut to its first 63 characters; with no main window
            // the tip is empty.
            _notify.Text = text.Length > 63 ? text.Substring(0, 63) : text;
        }

        public void Dispose()
        {
            if (_disposed)
                return;

            _disposed = true;
            // Dispose only removes the icon; Normalized subscribers stay attached.
            RemoveSystemTray();
        }
    }
}
