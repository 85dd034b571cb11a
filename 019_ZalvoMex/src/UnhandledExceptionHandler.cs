using Formula.Core;
using Formula.Services.Log;
using Formula.Services.Log.Handlers;
using Formula.View.Core;
using ZalvoMex.Services;
using Splat;
using System.Windows;
using System;
using System.IO;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Formula.Core.Helpers;
using Formula.Infrastructure.Logging;
using ReactiveUI;
using ZalvoMex.ViewModels;

namespace ZalvoMex
{
    public class UnhandledExceptionHandler
    {
        private const string FatalErrorLogFileName = "Launcher.Fatal.logx";
        /// <summary>
        /// Static, so the flag is shared by every handler instance rather than kept per instance.
        /// </summary>
        private static bool _isShowErrorDialog;
        private readonly ILogHandler _logHandler;

        public UnhandledExceptionHandler(ILogHandler logHandler)
        {
            _logHandler = logHandler;
        }

        /// <summary>
        /// Writes the fatal log and the crash record; the error dialog is shown once per process.
        /// </summary>
        public void Handle(Exception exception, string source)
        {
            WriteFatalLog(exception, source);
            if (_isShowErrorDialog)
            {
                return;
            }

            _isShowErrorDialog = true;
            _ = ShowErrorDialogAsync(exception);
        }

        /// <summary>
        /// The error dialog (the container's view model, the error its detail) opens on the UI
        /// thread; closed with its share box checked, it sends the error report. Before the
        /// container is made, the error shows in a message box.
        /// </summary>
        public Task ShowErrorDialogAsync(Exception exception)
        {
            var viewModel = Locator.Current.GetService<ErrorDialogViewModel>();
            if (viewModel == null)
            {
                ShowMessageBox(exception);
                return Task.CompletedTask;
            }

            viewModel.Exception = exception;
            return ShowAsync(viewModel);
        }

        /// <summary>
        /// Appends the exception, encrypted like the other .logx logs, to the fatal log beside the
        /// program and sends it as a crash record. Returns the fatal log's path.
        /// </summary>
        public string WriteFatalLog(Exception exception, string source)
        {
            string path = Path.Combine(DirectoryHelper.GetExecutingLocation(), FatalErrorLogFileName);
            string text = $"[{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff}] {source}{Environment.NewLine}{exception}";
            File.AppendAllText(path, RSAEncrytor.Instance.EncryptMessage(text) + Environment.NewLine);

            _logHandler?.WriteCrash(exception, source);
            _logHandler?.Flush();
            return path;
        }

        /// <summary>
        /// The dialog's window (WPF), modal, closed once the dialog is answered.
        /// </summary>
        protected virtual Task ShowAsync(ErrorDialogViewModel viewModel)
        {
            return Application.Current.Dispatcher.InvokeAsync(() =>
            {
                var window = (Window) Locator.Current.GetService<IViewFor<ErrorDialogViewModel>>();
                window.DataContext = viewModel;
                using (viewModel.WhenAnyValue(x => x.DialogResult).Where(x => x != null).Subscribe(_ => window.Close()))
                {
                    window.ShowDialog();
                }
            }).Task;
        }

        private static void ShowMessageBox(Exception exception)
        {
            MessageBox.Show(exception?.Message, nameof(UnhandledExceptionHandler), MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
