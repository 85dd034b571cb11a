/*
 * Code-behind for the settings navigation view. The constructor runs InitializeComponent so that
 * the XAML elements exist before the view is used.
 */
namespace ZalvoMex.Views.Settings
{
    using Bases;
    using System.Windows;
    using ZalvoMex.ViewModels;
    using ReactiveUI;
    using System.Windows.Controls;
    using System.Reactive.Disposables;
    using System.Reactive.Linq;
    using System.Reactive.Threading.Tasks;
    using Formula.View.Core;
    using System.Windows.Markup;

    /// <summary>
    /// SettingNavigationView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class SettingNavigationView : SettingNavigationViewBase
    {
        public SettingNavigationView()
        {
            InitializeComponent();
        }
    }
}
