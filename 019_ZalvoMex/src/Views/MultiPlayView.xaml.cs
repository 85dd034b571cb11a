/*
 * Code-behind for a multi-play view that loads its markup and declares four dependency property
 * fields: two for commands, one for an update status context and one for showing a button.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ZalvoMex.ViewModels;
using ZalvoMex.Views.Bases;
using MouseButtonEventArgs = System.Windows.Input.MouseButtonEventArgs;

namespace ZalvoMex.Views;

public partial class MultiPlayView : MultiPlayViewBase
{
    public MultiPlayView()
    {
        InitializeComponent();
    }

    public static readonly DependencyProperty RunGameCommandProperty;
    public static readonly DependencyProperty IdentifyCommandProperty;
    public static readonly DependencyProperty UpdateStatusContextProperty;
    public static readonly DependencyProperty ShowButtonProperty;
}
