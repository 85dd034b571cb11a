/*
 * Code-behind for a game progress view that loads its markup and declares dependency properties
 * that flag which panels are open. The game settings flag is registered with metadata and wrapped
 * as a CLR property that reads and writes through the dependency property system.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ZalvoMex.Models;
using ZalvoMex.Services.Agent;
using ZalvoMex.Services.Game;
using ZalvoMex.ViewModels;
using ZalvoMex.Views.Bases;

namespace ZalvoMex.Views;

/// <summary>
/// GameProgressView.xaml에 대한 상호 작용 논리
/// </summary>
public partial class GameProgressView : GameProgressViewBase
{
    public GameProgressView()
    {
        InitializeComponent();
    }

    private Action _handleStoryboardBegin;
    public static readonly DependencyProperty IsOpenMultiPlayProperty;
    /// <summary>
    /// It is registered with a false default, so the settings panel starts closed until a binding
    /// or a setter turns it on.
    /// </summary>
    public static readonly DependencyProperty IsOpenGameSettingViewProperty =
        DependencyProperty.Register(nameof(IsOpenGameSettingView), typeof(bool), typeof(GameProgressView), new PropertyMetadata(false));
    public static readonly DependencyProperty IsOpenGameBuildListProperty;
    public static readonly DependencyProperty IsOpenPurpleMobileProperty;

    /// <summary>
    /// The game's settings page shows in the panel (the screen's GameControlViewModel.IsOpenGameSettingView).
    /// </summary>
    public bool IsOpenGameSettingView
    {
        // The getter unboxes the value held by the registered property, so a value set by a
        // binding or a style is the same one this getter returns.
        get => (bool)GetValue(IsOpenGameSettingViewProperty);
        set => SetValue(IsOpenGameSettingViewProperty, value);
    }
}
