using System.Windows.Markup;
using ZalvoMex.Models;
using ZalvoMex.Views.Bases;
using ZalvoMex.Views.Interfaces;

namespace ZalvoMex.Views
{
    #region Using Directives

    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using ZalvoMex.Services;
    using ZalvoMex.ViewModels;
    using Formula.View.Core;
    using ReactiveUI;
    using System.Reactive;
    using System.Reactive.Linq;
    using ZalvoMex.Views.Settings;
    #endregion

    public partial class MyPageView : MyPageViewBase, IComponentConnector, IViewMouseEvent
    {
        public MyPageView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A press forwarded from outside: this view has no open part that closes on it, so it is not handled.
        /// </summary>
        public bool HandleMouseDownEvent(System.Windows.Input.MouseButtonEventArgs args) => false;

        /// <summary>
        /// Item count at which the account list switches between the two margins below.
        /// </summary>
        private const int AccountListViewMarginSeparationCount = 4;
        /// <summary>
        /// Margin for the account list while its item count stays on the lower side of
        /// AccountListViewMarginSeparationCount.
        /// </summary>
        private readonly Thickness AccountListViewDefaultMargin;
        /// <summary>
        /// Alternate margin for the larger account list. It is readonly, so it can only be assigned
        /// during construction.
        /// </summary>
        private readonly Thickness AccountListViewSixOrMoreMargin;
    }
}
