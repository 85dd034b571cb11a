/*
 * Code-behind for the beta settings view. The constructor runs InitializeComponent, which creates
 * the named XAML elements, so code-behind can reach those elements only after this call.
 */
namespace ZalvoMex.Views.Settings
{
    #region Using Directives

    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using ZalvoMex.Properties;
    using ZalvoMex.ViewModels;
    using ZalvoMex.Views.Bases;
    using ReactiveUI;
    using System.Windows.Media.Animation;
    using System.Windows.Markup;
    using Formula.View.Core;
    #endregion

    /// <summary>
    /// BetaSettingView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class BetaSettingView : BetaSettingViewBase, IComponentConnector
    {
        public BetaSettingView()
        {
            InitializeComponent();
        }
    }
}
