/*
 * Code-behind for the sub-user account settings view. The constructor builds the XAML elements
 * through InitializeComponent.
 */
namespace ZalvoMex.Views
{
    using ZalvoMex.Views.Bases;
    using Formula.View.Core;
    using System.Windows;
    using System.Windows.Controls;
    using ViewModels;
    using ReactiveUI;
    using System.Reactive;
    using System.Reactive.Threading.Tasks;

    /// <summary>
    /// Interaction logic for SubUserAccountSettingView.xaml
    /// </summary>
    public partial class SubUserAccountSettingView : SubUserAccountSettingViewBase
    {
        public SubUserAccountSettingView()
        {
            InitializeComponent();
        }
    }
}
