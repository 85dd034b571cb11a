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
using ZalvoMex.Cef;
using System.Linq;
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
        /// The games' configs, which name each game's home address.
        /// </summary>
        private readonly IMyGameService _myGameService;
        /// <summary>
        /// The view places SimpleStartView over the home web view.
        /// </summary>
        private bool _isSimpleStart;
        private WebContentState _webContentState;
        private GamePods _gamePod;
        private GamePods _currentGamePod;

        public GameHomeViewModel(INavigationViewContext navigationViewContext, IWebContentsController webContentsController,
                                 ChromiumWebBrowserManager chromiumWebBrowserManager, IMyGameService myGameService)
            : base(webContentsController, chromiumWebBrowserManager)
        {
            _navigationViewContext = navigationViewContext;
            _myGameService = myGameService;
        }

        /// <summary>
        /// Setting another game than the one shown moves the home browser to that game's home.
        /// </summary>
        public GamePods GamePod
        {
            get => _gamePod;
            set
            {
                this.RaiseAndSetIfChanged(ref _gamePod, value);
                if (_currentGamePod == value)
                    return;
                _currentGamePod = value;
                SetHomeUri(DefaultHomeUri, true);
            }
        }

        /// <summary>
        /// The game homes share the home browser.
        /// </summary>
        public override string BrowserName => BrowserContextName.Home;

        /// <summary>
        /// The game's home: the address its config names (appUri); none while the user has no game
        /// of the pod.
        /// </summary>
        public override string DefaultHomeUri => _myGameService.GetInServiceOrInstalledGameConfigs(_gamePod).FirstOrDefault()?.AppUri;
    }
}
