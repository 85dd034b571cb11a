using ZalvoMex.Controls;
using ZalvoMex.Views.Bases;
using ZalvoMex.Views.Interfaces;

namespace ZalvoMex.Views
{
    #region Using Directives

    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Interop;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using ZalvoMex.Controls;
    using ZalvoMex.ViewModels;
    using ReactiveUI;
    using System.Reactive.Disposables;
    using System.Reactive.Linq;
    #endregion

    /// <summary>
    /// PurpleOnView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class PurpleOnView : PurpleOnViewBase, IComponentConnector, IViewMouseEvent
    {
        public PurpleOnView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A press forwarded from outside: this view has no open part that closes on it, so it is not handled.
        /// </summary>
        public bool HandleMouseDownEvent(System.Windows.Input.MouseButtonEventArgs args) => false;

        /// <summary>
        /// Readonly, so the log handler can only be assigned during construction.
        /// </summary>
        private readonly Formula.Services.Log.Handlers.ILogHandler _logHandler;
    }
}
