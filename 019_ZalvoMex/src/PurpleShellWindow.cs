/*
 * Window class on PurpleShellBase whose constructor only loads its XAML content.
 */
using Formula.Core;
using ZalvoMex.Views.Bases;
using ReactiveUI;

namespace ZalvoMex
{
    public partial class PurpleShellWindow : PurpleShellBase
    {
        public PurpleShellWindow()
        {
            InitializeComponent();
        }
    }
}
