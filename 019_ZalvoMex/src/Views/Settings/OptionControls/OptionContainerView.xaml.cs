/*
 * Code-behind for a container of option rows. The constructor only loads the XAML and adds no
 * logic of its own.
 */
namespace ZalvoMex.Views.Settings.OptionControls
{
    using ZalvoMex.Views.Bases;
    using System.Windows.Markup;

    /// <summary>
    /// OptionContainerView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class OptionContainerView : OptionContainerViewBase, IComponentConnector
    {
        public OptionContainerView()
        {
            InitializeComponent();
        }
    }
}
