namespace ZalvoMex.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media.Animation;
    using Common.Constants;
    using ZalvoMex.Views.Bases;
    using ZalvoMex.Common.Extensions;
    using ReactiveUI;
    using PurpleStyles.Controls;
    using Formula.View.Core;

    /// <summary>
    /// SimpleGameInstallationOptionsView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class SimpleGameInstallationOptionsView : SimpleGameInstallationOptionsViewBase
    {
    }
}
