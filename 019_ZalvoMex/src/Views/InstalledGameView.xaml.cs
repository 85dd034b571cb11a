/*
 * Code-behind for the installed game view; its constructor only loads its markup, and all
 * behaviour comes from the base and the markup.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using Formula.View.Core;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;
using ZalvoMex.ViewModels;
using ZalvoMex.Views.Bases;

namespace ZalvoMex.Views;

public partial class InstalledGameView : InstalledGameViewBase
{
    public InstalledGameView()
    {
        InitializeComponent();
    }
}
