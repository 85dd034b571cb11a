/*
 * Code-behind for the simple game installation options view. The constructor loads the XAML by
 * calling InitializeComponent.
 */
namespace ZalvoMex.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media.Animation;
    using ZalvoMex.Views.Bases;
    using ReactiveUI;
    using Formula.View.Core;

    /// <summary>
    /// SimpleGameInstallationOptionsView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class SimpleGameInstallationOptionsView : SimpleGameInstallationOptionsViewBase
    {
        public SimpleGameInstallationOptionsView()
        {
            InitializeComponent();
        }
    }
}
