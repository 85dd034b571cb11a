using ReactiveUI;
using Formula.Data.Game;
using Formula.Services.Log.Handlers;
using ZalvoMex.Core.Enums;
using ZalvoMex.Messages;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.GameJobs;
using ZalvoMex.Services.WebService;
using ZalvoMex.Models;
using System.Reactive;
using System.Reactive.Linq;

namespace ZalvoMex.ViewModels
{
    /// <summary>
    /// Game home page view model holding the web content state, the current game pod and the simple
    /// start flag.
    /// </summary>
    public class GameHomeViewModel : HomeWebContentViewModelBase, IGameContentViewModel
    {
        private readonly INavigationViewContext _navigationViewContext;
        /// <summary>
        /// The view places SimpleStartView over the home web view.
        /// </summary>
        private bool _isSimpleStart;
        private WebContentState _webContentState;
        private GamePods _gamePod;
        private GamePods _currentGamePod;
    }
}
