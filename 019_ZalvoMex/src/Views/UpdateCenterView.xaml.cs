namespace ZalvoMex.Views
{
    #region Using Directives

    using Bases;
    using System.Reactive.Disposables;
    using System.Reactive.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using ZalvoMex.Models;
    using ReactiveUI;
    using Formula.View.Core;
    using Services;
    using ViewModels;
    using System.Windows.Media.Animation;
    using ZalvoMex.Controls;
    using ZalvoMex.Views.Interfaces;
    #endregion

    public partial class UpdateCenterView : UpdateCenterViewBase, IComponentConnector, IViewMouseEvent
    {
        public UpdateCenterView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A press forwarded from outside: this view has no open part that closes on it, so it is not handled.
        /// </summary>
        public bool HandleMouseDownEvent(System.Windows.Input.MouseButtonEventArgs args) => false;
    }
}
