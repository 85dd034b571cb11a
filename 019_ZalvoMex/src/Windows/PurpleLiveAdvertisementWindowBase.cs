/*
 * Code-behind for a live advertisement window. Its constructor loads the XAML, and the class keeps
 * a window margin of 8 and a layout controller reference.
 */
namespace ZalvoMex.Windows
{
    #region Using Directives

    using ZalvoMex.Services;
    using System.Reactive.Disposables;
    using System.Reactive.Linq;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Interop;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Windows.Threading;
    using ZalvoMex.Views.Bases;
    using ZalvoMex.Models;
    using ReactiveUI;
    using System.Windows;

    #endregion

    /// <summary>
    /// PurpleLiveAdvertisementWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class PurpleLiveAdvertisementWindow : PurpleLiveAdvertisementViewBase, IComponentConnector
    {
        public PurpleLiveAdvertisementWindow()
        {
            InitializeComponent();
        }

        private const int WindowMargin = 8;
        /// <summary>
        /// Readonly, so it can only be assigned in a constructor or field initializer.
        /// </summary>
        private readonly IWindowLayoutController _layoutController;
    }
}
