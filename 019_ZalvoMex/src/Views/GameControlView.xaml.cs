using System.Windows;
using System.Windows.Controls.Primitives;
using ZalvoMex.Controls;
using ZalvoMex.Handlers;
using ZalvoMex.Services;
using ZalvoMex.Services.Menu;
using ZalvoMex.Views.Bases;
using ZalvoMex.Views.Interfaces;

namespace ZalvoMex.Views;

public partial class GameControlView : GameControlViewBase, IViewMouseEvent
{
    public GameControlView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// A press forwarded from outside: this view has no open part that closes on it, so it is not handled.
    /// </summary>
    public bool HandleMouseDownEvent(System.Windows.Input.MouseButtonEventArgs args) => false;

    /// <summary>
    /// Setting processor and storyboard handler are injected once and kept for the life of the
    /// view.
    /// </summary>
    private readonly AppSettingProcessor _appSettingProcessor;
    private readonly StoryBoardBeginHandler _storyBoardBeginHandler;
    /// <summary>
    /// Identifies the game this control acts on; menu and install actions read it.
    /// </summary>
    private string _gameId;
}
