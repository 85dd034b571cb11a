/*
 * Code-behind for the simple start view. It only calls InitializeComponent to build its XAML.
 */
namespace ZalvoMex.Views
{
    using Bases;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using Formula.View.Core;
    using ReactiveUI;

    /// <summary>
    /// Interaction logic for SimpleStartView.xaml
    /// </summary>
    public partial class SimpleStartView : SimpleStartViewBase, IComponentConnector
    {
        public SimpleStartView()
        {
            InitializeComponent();
        }


    }
}
