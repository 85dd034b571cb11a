namespace ZalvoMex.Views.Settings.OptionControls
{
    using ZalvoMex.Common;
    using ZalvoMex.Common.Constants;
    using ZalvoMex.Common.Extensions;
    using ZalvoMex.Views.Bases;
    using ReactiveUI;
    using System.Reactive.Linq;
    using System.Windows;
    using Extensions;
    using ViewModels;
    using System.Windows.Media.Animation;
    using System.Windows.Markup;
    using Formula.View.Core;
    using static ZalvoMex.Resources.Resource;
    using PurpleStyles.Controls;

    /// <summary>
    /// OptionGameInstallPathView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class OptionGameInstallPathView : OptionGameInstallPathViewBase, IComponentConnector
    {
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

    }
}
