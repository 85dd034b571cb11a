using System.Windows;
using System.Windows.Controls.Primitives;
using ZalvoMex.Controls;
using ZalvoMex.Core.Extensions;
using ZalvoMex.Handlers;
using ZalvoMex.Services;
using ZalvoMex.Services.Install.InstallOptions;
using ZalvoMex.Services.Menu;
using ZalvoMex.Services.Update.UpdateOptions;
using ZalvoMex.Views.Bases;
using ZalvoMex.Views.Interfaces;

namespace ZalvoMex.Views;

public partial class GameControlView : GameControlViewBase, IViewMouseEvent
{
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
