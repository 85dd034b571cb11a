/*
 * Code-behind for the purchased-game view. The constructor calls InitializeComponent, which builds
 * the XAML elements and must run before any named element is used.
 */
namespace ZalvoMex.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using ZalvoMex.Controls;
    using ZalvoMex.Models;
    using ZalvoMex.Services;
    using ZalvoMex.Views.Bases;
    using ReactiveUI;
    using ZalvoMex.ViewModels;
    using System.Windows.Media.Animation;
    using Formula.View.Core;

    /// <summary>
    /// PurchasedGameView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class PurchasedGameView : PurchasedGameViewBase
    {
        public PurchasedGameView()
        {
            InitializeComponent();
        }
    }
}
