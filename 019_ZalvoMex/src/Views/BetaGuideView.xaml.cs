/*
 * Code-behind for the beta guide view; its constructor only loads the markup.
 */
using System.Windows;
using System.Windows.Controls;
using ZalvoMex.Views.Bases;

namespace ZalvoMex.Views;

public partial class BetaGuideView : BetaGuideViewBase
{
    public BetaGuideView()
    {
        InitializeComponent();
    }
}
