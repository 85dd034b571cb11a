/*
 * Code-behind for the installation options view; its constructor only loads its markup.
 */
using System.Windows.Controls;
using ZalvoMex.Views.Bases;

namespace ZalvoMex.Views;

public partial class GameInstallationOptionsView : GameInstallationOptionsViewBase
{
    public GameInstallationOptionsView()
    {
        InitializeComponent();
    }
}
