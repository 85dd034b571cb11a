/*
 * Code-behind for the alarm settings view. Its constructor calls InitializeComponent, which builds
 * the elements declared in the XAML; any later code that touches those elements depends on that
 * call having run first.
 */
namespace ZalvoMex.Views.Settings
{
    #region Using Directives

    using Bases;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using ZalvoMex.ViewModels;
    using ReactiveUI;
    using System.Windows.Media.Animation;
    using System.Reactive.Disposables;
    using System.Reactive.Linq;
    using Formula.View.Core;
    using System.Windows;

    #endregion

    /// <summary>
    /// AlarmSettingView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class AlarmSettingView : AlarmSettingViewBase, IComponentConnector
    {
        public AlarmSettingView()
        {
            InitializeComponent();
        }
    }
}
