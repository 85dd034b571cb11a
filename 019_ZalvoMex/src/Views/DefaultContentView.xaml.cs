/*
 * Code-behind for the default content view; it only loads its XAML.
 */
using ZalvoMex.Views.Bases;

namespace ZalvoMex.Views
{
    public partial class DefaultContentView : DefaultContentViewBase
    {
        public DefaultContentView()
        {
            InitializeComponent();
        }
    }
}
