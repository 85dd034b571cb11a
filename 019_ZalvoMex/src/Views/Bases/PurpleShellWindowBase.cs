namespace ZalvoMex.Views.Bases
{
    using Formula.Services.Log.Handlers;
    using Formula.View.Core;
    using System.Windows;
    using System.Windows.Controls;
    using MvvmDialogs;

    /// <summary>
    /// PurpleShellWindow의 기본 기능 구현
    /// </summary>
    public class PurpleShellWindowBase<TViewModel> : ShellWindowBase<TViewModel>, IPurpleShellWindow where TViewModel : class
    {
        #region Private Fields

        /// <summary>
        /// Readonly, so the dialog service is fixed once the window is constructed.
        /// </summary>
        private readonly IDialogService _dialogService;
        /// <summary>
        /// Logger for this shell window; it can only be assigned during construction.
        /// </summary>
        private readonly ILogHandler _logHandler;

        #endregion Private Fields
        /// <summary>
        /// Keeps LastActiveWindowState at the last state the window had while not minimized.
        /// </summary>
        public PurpleShellWindowBase()
        {
            LastActiveWindowState = WindowState == WindowState.Minimized ? WindowState.Normal : WindowState;
            StateChanged += (sender, e) =>
            {
                if (WindowState != WindowState.Minimized)
                    LastActiveWindowState = WindowState;
            };
        }

        #region Custom Properties

        /// <summary>
        /// 원래 화면 크기를 복원할 때 사용할 값
        /// </summary>
        public WindowState LastActiveWindowState { get; private set; }

        #endregion Custom Properties
    }
}
