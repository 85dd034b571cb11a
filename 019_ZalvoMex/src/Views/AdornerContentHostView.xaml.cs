using System.Windows;
using System.Windows.Controls;
using Formula.View.Core;
using ZalvoMex.Views.Bases;

namespace ZalvoMex.Views;

public partial class AdornerContentHostView : AdornerContentHostViewBase
{
    public AdornerContentHostView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// View model currently shown in the adorner, kept so it can be swapped or released.
    /// </summary>
    private NGPViewModelBase _currentViewModel;
}
