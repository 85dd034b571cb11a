/*
 * Code-behind for the recent games view; it only loads its XAML.
 */
using ZalvoMex.Views.Bases;
using System.Windows;

namespace ZalvoMex.Views
{
    public partial class RecentGameView : RecentGameViewBase
    {
        public RecentGameView()
        {
            InitializeComponent();
        }
    }
}
