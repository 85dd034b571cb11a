namespace ZalvoMex.Windows
{
    #region Using Directives

    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Markup;
    using ZalvoMex.Behaviours;
    using ZalvoMex.ViewModels;
    using ReactiveUI;
    using System.Windows.Media.Animation;
    using System.Windows.Threading;
    using Timer = System.Timers.Timer;
    using System.Reactive.Disposables;
    using System.Reactive.Linq;
    using Formula.View.Core;
    using ZalvoMex.Views.Bases;
    using System.Windows.Markup.Localizer;
    #endregion

    /// <summary>
    /// MessageBoxWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MessageBoxWindow : MessageBoxWindowBase, IComponentConnector
    {
        public MessageBoxWindow()
        {
            InitializeComponent();
            DataContextChanged += OnDataContextChanged;
            Closed += (s, e) => DataContext = null;
        }

        /// <summary>
        /// The OK button shows the view model's text, or the window's own when it has none; the
        /// window closes once the view model is answered.
        /// </summary>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue is MessageBoxViewModel oldViewModel)
                oldViewModel.CloseRequested -= OnCloseRequested;
            if (!(e.NewValue is MessageBoxViewModel viewModel))
                return;
            ConfirmButton.Content = viewModel.Confirm ?? ConfirmContent;
            viewModel.CloseRequested += OnCloseRequested;
        }

        private void OnCloseRequested(object sender, System.EventArgs e) => Close();

        private void OnConfirmClick(object sender, RoutedEventArgs e) => ViewModel?.Close(true);

        private void OnCancelClick(object sender, RoutedEventArgs e) => ViewModel?.Close(false);

        /// <summary>
        /// Opens the out-link in the browser; the dialog stays open for its answer.
        /// </summary>
        private void OnOutLinkClick(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(ViewModel?.OutLinkUri))
                new Formula.Core.Browsers.DefaultBrowser().Open(ViewModel.OutLinkUri, System.Drawing.Rectangle.Empty, false, false);
        }

        /// <summary>
        /// The close button leaves the dialog unanswered (null).
        /// </summary>
        private void OnCloseClick(object sender, RoutedEventArgs e) => ViewModel?.Close(null);
    }
}
