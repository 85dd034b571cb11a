/*
 * Code-behind for the game uninstall view; its constructor only loads its markup.
 */
using System.Windows;
using System.Windows.Controls;
using ZalvoMex.Views.Bases;

namespace ZalvoMex.Views;

public partial class EosGameUninstallView : EosGameUninstallViewBase
{
    public EosGameUninstallView()
    {
        InitializeComponent();
    }
}
