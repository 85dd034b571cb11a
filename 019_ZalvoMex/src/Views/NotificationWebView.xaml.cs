using ZalvoMex.Views.Bases;
using ZalvoMex.Views.Interfaces;

namespace ZalvoMex.Views
{
    #region Using Directives

    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using ZalvoMex.ViewModels;
    using Formula.View.Core;
    using ReactiveUI;
    #endregion

    public partial class NotificationWebView : NotificationWebViewBase, IComponentConnector, IViewMouseEvent
    {
        public NotificationWebView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A press forwarded from outside: this view has no open part that closes on it, so it is not handled.
        /// </summary>
        public bool HandleMouseDownEvent(System.Windows.Input.MouseButtonEventArgs args) => false;
    }
}
