/*
 * Holds the bindable state of a dialog window: its bounds, its texts, the labels of its buttons
 * and check box, display flags and the answer. Every public property writes its backing field
 * through ReactiveUI's RaiseAndSetIfChanged, so bindings hear of a set only when the new value
 * differs from the stored one. Width, Height, Left and Top meet IDialogViewModel, and DialogResult
 * is the property MvvmDialogs' IModalDialogViewModel asks for. Subclasses such as
 * MessageBoxViewModel and WebformViewModel fill these values and set the answer.
 */
using ReactiveUI;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Formula.Services.Log.Handlers;
using Formula.View.Core;
using MvvmDialogs;
using ZalvoMex.Services;
// ReSharper disable PropertyChangedCalledImplicitly

namespace ZalvoMex.ViewModels.Bases
{
    public class DialogViewModelBase : NGPViewModelBase, INotifyPropertyChanged, IDialogViewModel, IModalDialogViewModel
    {
        private static readonly Rect _defaultViewSize;
        private readonly Action<bool> _checkBoxAction;
        private string _cancel;
        private string _checkBoxMessage;
        private string _confirm;
        private string _countdownMessage;
        private bool? _dialogResult;
        private IDialogService _dialogService;
        private double _height;
        private bool _isCheckBoxChecked;
        private double _left;
        private ILogHandler _logHandler;
        private string _message;
        private bool _showCloseButton;
        private bool _showErrorReport;
        private string _title;
        private double _top;
        private double _width;
        private bool _showOutLinkIcon;
        private string _additionalMessage;
        private string _outLinkText;
        private string _outLinkUri;
        private bool _useCompanyTopBar;
        private string _messageOutLinkText;
        private string _messageOutLinkUri;
        private readonly ICommand _outLinkCommand;
        private readonly ICommand _messageOutLinkCommand;
        private readonly ICommand _checkBoxCommand;

        /// <summary>
        /// Width, Height, Left and Top start at 0 and change only when something outside this class
        /// sets them.
        /// </summary>
        public double Width
        {
            get => _width;
            set => this.RaiseAndSetIfChanged(ref _width, value);
        }

        public double Height
        {
            get => _height;
            set => this.RaiseAndSetIfChanged(ref _height, value);
        }

        public double Left
        {
            get => _left;
            set => this.RaiseAndSetIfChanged(ref _left, value);
        }

        public double Top
        {
            get => _top;
            set => this.RaiseAndSetIfChanged(ref _top, value);
        }

        /// <summary>
        /// The dialog's main text, stored as given, null included.
        /// </summary>
        public string Message
        {
            get => _message;
            set => this.RaiseAndSetIfChanged(ref _message, value);
        }

        /// <summary>
        /// Shown in red under the message.
        /// </summary>
        public string AdditionalMessage
        {
            get => _additionalMessage;
            set => this.RaiseAndSetIfChanged(ref _additionalMessage, value);
        }

        /// <summary>
        /// Text of the OK button; null keeps the window's own.
        /// </summary>
        public string Confirm
        {
            get => _confirm;
            set => this.RaiseAndSetIfChanged(ref _confirm, value);
        }

        /// <summary>
        /// Text of the cancel button; null means the dialog has none.
        /// </summary>
        public string Cancel
        {
            get => _cancel;
            set => this.RaiseAndSetIfChanged(ref _cancel, value);
        }

        /// <summary>
        /// MessageBoxViewModel.StartCountdown sets this once at the start and again on each
        /// one-second tick, with the seconds left formatted into the text.
        /// </summary>
        public string CountdownMessage
        {
            get => _countdownMessage;
            set => this.RaiseAndSetIfChanged(ref _countdownMessage, value);
        }

        /// <summary>
        /// Text of the check box; null means the dialog has none.
        /// </summary>
        public string CheckBoxMessage
        {
            get => _checkBoxMessage;
            set => this.RaiseAndSetIfChanged(ref _checkBoxMessage, value);
        }

        /// <summary>
        /// The check state of the box labeled by CheckBoxMessage; it keeps its value even while
        /// that label is null.
        /// </summary>
        public bool IsCheckBoxChecked
        {
            get => _isCheckBoxChecked;
            set => this.RaiseAndSetIfChanged(ref _isCheckBoxChecked, value);
        }

        /// <summary>
        /// ShowCloseButton, ShowErrorReport and ShowOutLinkIcon only store a choice, and all three
        /// start false.
        /// </summary>
        public bool ShowCloseButton
        {
            get => _showCloseButton;
            set => this.RaiseAndSetIfChanged(ref _showCloseButton, value);
        }

        public bool ShowErrorReport
        {
            get => _showErrorReport;
            set => this.RaiseAndSetIfChanged(ref _showErrorReport, value);
        }

        public bool ShowOutLinkIcon
        {
            get => _showOutLinkIcon;
            set => this.RaiseAndSetIfChanged(ref _showOutLinkIcon, value);
        }

        /// <summary>
        /// Text of the out-link button; null means the dialog has none.
        /// </summary>
        public string OutLinkText
        {
            get => _outLinkText;
            set => this.RaiseAndSetIfChanged(ref _outLinkText, value);
        }

        /// <summary>
        /// The address that goes with OutLinkText; it is stored as a plain string and is not parsed
        /// here.
        /// </summary>
        public string OutLinkUri
        {
            get => _outLinkUri;
            set => this.RaiseAndSetIfChanged(ref _outLinkUri, value);
        }

        /// <summary>
        /// Null until the dialog is answered; the window closes when it is set.
        /// </summary>
        public bool? DialogResult
        {
            // Setting the same answer twice raises one notification, and the initial null counts
            // as a value. MessageBoxViewModel.Close sets this before it raises its own close
            // event.
            get => _dialogResult;
            set => this.RaiseAndSetIfChanged(ref _dialogResult, value);
        }
    }
}
