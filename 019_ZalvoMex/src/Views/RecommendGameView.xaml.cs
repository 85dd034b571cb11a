/*
 * Code-behind for the recommended game view; it only loads its XAML.
 */
using ZalvoMex.Views.Bases;
using System.Windows;

namespace ZalvoMex.Views
{
    public partial class RecommendGameView : RecommendGameViewBase
    {
        public RecommendGameView()
        {
            InitializeComponent();
        }
    }
}
