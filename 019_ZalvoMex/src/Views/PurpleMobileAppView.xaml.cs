using ZalvoMex.Views.Bases;
using ZalvoMex.Views.Interfaces;

namespace ZalvoMex.Views
{
    using System.Windows.Controls;
    using System.Windows;
    using System.Windows.Interop;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using ZalvoMex.Controls;
    using ZalvoMex.ViewModels;
    using Formula.View.Core;
    using Helpers;
    using Models;
    using ReactiveUI;
    using Services;

    /// <summary>
    /// PurpleMobileAppView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class PurpleMobileAppView : PurpleMobileAppViewBase, IComponentConnector, IViewMouseEvent
    {
        public PurpleMobileAppView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A press forwarded from outside: this view has no open part that closes on it, so it is not handled.
        /// </summary>
        public bool HandleMouseDownEvent(System.Windows.Input.MouseButtonEventArgs args) => false;
    }
}
