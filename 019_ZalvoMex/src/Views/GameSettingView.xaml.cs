using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using ZalvoMex.Services;
using ZalvoMex.Services.Menu;
using ZalvoMex.Views.Bases;
using ZalvoMex.Views.Interfaces;
using log4net;

namespace ZalvoMex.Views;

public partial class GameSettingView : GameSettingViewBase, IViewMouseEvent
{
    public GameSettingView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// A press forwarded from outside: this view has no open part that closes on it, so it is not handled.
    /// </summary>
    public bool HandleMouseDownEvent(System.Windows.Input.MouseButtonEventArgs args) => false;

    /// <summary>
    /// Handler kept so the quick-off subscription can later be detached with the same delegate.
    /// </summary>
    private Action _quickOffHandler;
    /// <summary>
    /// Update status is passed in by binding instead of being resolved inside the view.
    /// </summary>
    public static readonly DependencyProperty UpdateStatusContextProperty;
}
