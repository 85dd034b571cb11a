/*
 * Code-behind for the home web content view; it only loads its markup.
 */
using ZalvoMex.Views.Bases;
using System.Windows.Controls;

namespace ZalvoMex.Views;

public partial class HomeWebContentView : HomeWebContentViewBase
{
    public HomeWebContentView()
    {
        InitializeComponent();
    }
}
