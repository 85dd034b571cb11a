/*
 * Code-behind for the advertisement window. It loads its XAML and keeps a layout controller, a
 * timer, a window margin of 8 and a default rolling value of 5.
 */
namespace ZalvoMex.Windows
{
    #region Using Directives

    using ZalvoMex.Views.Bases;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Markup;
    using ZalvoMex.Services;
    using ZalvoMex.ViewModels;
    using ReactiveUI;
    using System.Windows.Threading;
    using System.Threading;
    using System.Reactive.Disposables;
    using Formula.View.Core;
    using System.Windows;
    using System.Windows.Media.Animation;

    using System.Reactive.Linq;
    using System.Timers;
    using Timer = System.Timers.Timer;
    using System.Windows.Media.Animation;
    using ZalvoMex.Models;
    #endregion

    /// <summary>
    /// AdvertisementWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class AdvertisementWindow : AdvertisementViewBase, IComponentConnector
    {
        public AdvertisementWindow()
        {
            InitializeComponent();
        }

        private const int WindowMargin = 8;
        private const int DefaultRollingSecond = 5;

        private readonly IWindowLayoutController _layoutController;
        /// <summary>
        /// A System.Timers.Timer, whose Elapsed handlers run on a thread-pool thread, so any UI
        /// change made from them has to go through the dispatcher.
        /// </summary>
        private Timer _rollingTimer;

    }
}
