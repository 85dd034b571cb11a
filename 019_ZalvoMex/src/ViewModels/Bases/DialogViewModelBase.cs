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
    /// <summary>
    /// Shared base for dialogs: title, message, buttons, check box, links, size and position, and
    /// the dialog result.
    /// </summary>
    public class DialogViewModelBase : NGPViewModelBase, INotifyPropertyChanged, IDialogViewModel, IModalDialogViewModel
    {
        /// <summary>
        /// Static, so every dialog shares one default size.
        /// </summary>
        private static readonly Rect _defaultViewSize;
        private readonly Action<bool> _checkBoxAction;
        private string _cancel;
        private string _checkBoxMessage;
        private string _confirm;
        private string _countdownMessage;
        /// <summary>
        /// Nullable: null means no result has been set yet.
        /// </summary>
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
    }
}
