/*
 * A settings row that shows the game install path. It loads its XAML and exposes Title and
 * InstallPath as string dependency properties, both null until they are set.
 */
namespace ZalvoMex.Views.Settings.OptionControls
{
    using ZalvoMex.Views.Bases;
    using ReactiveUI;
    using System.Reactive.Linq;
    using System.Windows;
    using ViewModels;
    using System.Windows.Media.Animation;
    using System.Windows.Markup;
    using Formula.View.Core;

    /// <summary>
    /// OptionGameInstallPathView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class OptionGameInstallPathView : OptionGameInstallPathViewBase, IComponentConnector
    {
        public OptionGameInstallPathView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Option Control Title, 빈값일경우 Control이 보이지 않게 설정됩니다.
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register(nameof(Title), typeof(string), typeof(OptionGameInstallPathView), new PropertyMetadata(null));

       
        /// <summary>
        /// Option Control에서 게임 설치 경로 설정
        /// </summary>
        public static readonly DependencyProperty InstallPathProperty =
            DependencyProperty.Register(nameof(InstallPath), typeof(string), typeof(OptionGameInstallPathView), new PropertyMetadata(null));

        /// <summary>
        /// Null until it is set or bound.
        /// </summary>
        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        /// <summary>
        /// Has no coercion or validation callback, so whatever path is set or bound is stored as
        /// given, including null or an empty string.
        /// </summary>
        public string InstallPath
        {
            get => (string)GetValue(InstallPathProperty);
            set => SetValue(InstallPathProperty, value);
        }
    }
}
