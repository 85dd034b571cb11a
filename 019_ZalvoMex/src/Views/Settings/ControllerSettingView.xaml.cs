/*
 * Code-behind for the controller settings view. It loads its XAML, declares a default gamepad item
 * width of 700, and registers an integer ItemWidth dependency property.
 */
namespace ZalvoMex.Views.Settings
{
    #region Using Directives

    using ZalvoMex.Controls;
    using ZalvoMex.Models;
    using ZalvoMex.Views.Bases;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using System.Windows.Threading;
    using ZalvoMex.ViewModels;
    using ReactiveUI;
    using System.Reactive;
    using System.Reactive.Disposables;
    using System.Reactive.Linq;
    using Properties;
    using Formula.View.Core;
    #endregion

    /// <summary>
    /// ControllerSettingView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ControllerSettingView : ControllerSettingViewBase
    {
        public ControllerSettingView()
        {
            InitializeComponent();
        }

        #region Constants

        private const int DefaultGamePadItemWidth = 700;

        #endregion // Constants

        #region Dependency Properties

        /// <summary>
        /// The registered default is 0 (default(int)), not DefaultGamePadItemWidth. Until a value
        /// is set or bound, ItemWidth therefore reads 0.
        /// </summary>
        public static readonly DependencyProperty ItemWidthProperty =
            DependencyProperty.Register(nameof(ItemWidth), typeof(int), typeof(ControllerSettingView), new PropertyMetadata(default(int)));

        #endregion // Dependency Properties

        public int ItemWidth
        {
            get => (int)GetValue(ItemWidthProperty);
            set => SetValue(ItemWidthProperty, value);
        }
    }
}
