/*
 * Code-behind for the general settings view. The constructor runs InitializeComponent to build the
 * elements declared in the XAML; nothing else is set up here.
 */
namespace ZalvoMex.Views.Settings
{
    #region Using Directives

    using OptionControls;
    using Services;
    using System.Windows;
    using System.Windows.Controls;
    using ZalvoMex.Properties;
    using ZalvoMex.ViewModels;
    using ZalvoMex.Views.Bases;
    using ReactiveUI;
    using System.Reactive.Concurrency;
    using System.Reactive.Disposables;
    using System.Reactive.Linq;
    using System.Windows.Markup;
    using Formula.View.Core;
    #endregion

    /// <summary>
    /// GeneralSettingView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class GeneralSettingView : GeneralSettingViewBase, IComponentConnector
    {
        public GeneralSettingView()
        {
            InitializeComponent();
        }
    }
}
