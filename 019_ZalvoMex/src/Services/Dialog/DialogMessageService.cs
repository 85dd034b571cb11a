using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using Formula.Services.Log.Handlers;
using ReactiveUI;
using ZalvoMex.Models;
using ZalvoMex.ViewModels;

namespace ZalvoMex.Services.Dialog
{
    /// <summary>
    /// Shows messages in the message box window, modal over the main window, on the UI thread;
    /// each answer is true (OK), false (cancel) or null (closed, or a countdown without a result).
    /// </summary>
    public class DialogMessageService : IDialogMessageService
    {
        private readonly Func<IViewFor<MessageBoxViewModel>> _windowFactory;
        private readonly ILogHandler _logHandler;

        public DialogMessageService(Func<IViewFor<MessageBoxViewModel>> windowFactory, ILogHandler logHandler)
        {
            _windowFactory = windowFactory;
            _logHandler = logHandler;
        }

        public Task<bool?> ShowAlertMessageAsync(string message)
        {
            return ShowAsync(new MessageBoxViewModel { Message = message, ShowCloseButton = true }, null, null, null);
        }

        public void ShowAlertMessage(string message)
        {
            _ = ShowAlertMessageAsync(message);
        }

        public Task<bool?> ShowDialogMessageAsync(string message, string positiveButtonText, string negativeButtonText = null, string additionalMessage = null,
            bool showErrorReport = false, bool showCloseButton = true, bool showOutLinkIcon = false, DialogCountdown dialogCountdown = null,
            DialogCheckBox dialogCheckBox = null, [CallerFilePath] string className = "", [CallerMemberName] string methodName = "")
        {
            return ShowMessageAsync(message, positiveButtonText, negativeButtonText, additionalMessage, showErrorReport, showCloseButton, showOutLinkIcon,
                dialogCountdown, dialogCheckBox, null, className, methodName);
        }

        public void ShowDialogMessage(string message, string positiveButtonText, string negativeButtonText = null, string additionalMessage = null,
            bool showErrorReport = false, bool showCloseButton = true, bool showOutLinkIcon = false, DialogCountdown dialogCountdown = null,
            DialogCheckBox dialogCheckBox = null, Action<bool?> complete = null, [CallerFilePath] string className = "", [CallerMemberName] string methodName = "")
        {
            _ = ShowMessageAsync(message, positiveButtonText, negativeButtonText, additionalMessage, showErrorReport, showCloseButton, showOutLinkIcon,
                dialogCountdown, dialogCheckBox, complete, className, methodName);
        }

        private Task<bool?> ShowMessageAsync(string message, string positiveButtonText, string negativeButtonText, string additionalMessage,
            bool showErrorReport, bool showCloseButton, bool showOutLinkIcon, DialogCountdown dialogCountdown, DialogCheckBox dialogCheckBox,
            Action<bool?> complete, string className, string methodName)
        {
            _logHandler?.WriteLog($"[{nameof(DialogMessageService)}] {Path.GetFileNameWithoutExtension(className)}.{methodName}: {message}");
            var viewModel = new MessageBoxViewModel
            {
                Message = message,
                Confirm = positiveButtonText,
                Cancel = negativeButtonText,
                AdditionalMessage = additionalMessage,
                ShowErrorReport = showErrorReport,
                ShowCloseButton = showCloseButton,
                ShowOutLinkIcon = showOutLinkIcon,
                CheckBoxMessage = dialogCheckBox?.Content
            };
            return ShowAsync(viewModel, dialogCountdown, dialogCheckBox, complete);
        }

        public Task<bool?> ShowOutLinkDialogMessageAsync(string message, string positiveButtonText, string outLinkText, string outLinkUri,
            string negativeButtonText = null, Action<bool?> complete = null)
        {
            var viewModel = new MessageBoxViewModel
            {
                Message = message,
                Confirm = positiveButtonText,
                Cancel = negativeButtonText,
                OutLinkText = outLinkText,
                OutLinkUri = outLinkUri,
                ShowOutLinkIcon = true,
                ShowCloseButton = true
            };
            return ShowAsync(viewModel, null, null, complete);
        }

        /// <summary>
        /// Shows the window on the UI thread; a countdown answers with its result when it runs
        /// out; once the dialog is closed the check box's action gets the checked state and
        /// complete gets the answer, both on the UI thread.
        /// </summary>
        private Task<bool?> ShowAsync(MessageBoxViewModel viewModel, DialogCountdown dialogCountdown, DialogCheckBox dialogCheckBox, Action<bool?> complete)
        {
            return Application.Current.Dispatcher.InvokeAsync(() =>
            {
                var window = (Window)_windowFactory();
                window.DataContext = viewModel;
                var owner = Application.Current.MainWindow;
                if (owner != null && owner != window && owner.IsVisible)
                    window.Owner = owner;
                if (dialogCountdown != null)
                    viewModel.StartCountdown(dialogCountdown.CountdownSeconds, dialogCountdown.CountdownMessage, () => viewModel.Close(dialogCountdown.BypassResult));
                window.ShowDialog();
                dialogCheckBox?.Report(viewModel.IsCheckBoxChecked);
                complete?.Invoke(viewModel.DialogResult);
                return viewModel.DialogResult;
            }).Task;
        }
    }
}
