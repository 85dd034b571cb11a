/*
 * Code-behind for the game home view; its constructor only loads the component tree defined in
 * XAML.
 */
using ZalvoMex.Views.Bases;
using System.Windows;
using System.Windows.Controls;
using ZalvoMex.Models;
using ZalvoMex.ViewModels;
using System.Media;

namespace ZalvoMex.Views
{
    public partial class GameHomeView : GameHomeViewBase
    {
        public GameHomeView()
        {
            InitializeComponent();
        }
    }
}
