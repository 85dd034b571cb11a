/*
 * Identity checks for game users, drawing on the game and game-user contexts, web view
 * controllers, a browser opener, navigation, single sign-on and policy notices.
 */
using System.Collections.Generic;
using Formula.Services.Log.Handlers;
using Formula.View.Core;
using ZalvoMex.Handlers;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.SignIn;
using ZalvoMex.Services.WebService;

namespace ZalvoMex.PolicyValidator
{
    public partial class IdentificationService : IIdentificationService
    {
        /// <summary>
        /// This app group code constant is also held by PcPackageGameTermsConsentValidator, so a
        /// change must be made in both places.
        /// </summary>
        private const string PcPackageGameTermsAppGroupCode = "pps";
        private readonly IGameUserContext _gameUserContext;
        private readonly IGameContext _gameContext;
        private readonly IdentificationWebViewController _identificationWebViewController;
        private readonly ILogHandler _logHandler;
        private readonly IOpenBrowserHandler _openBrowserHandler;
        private readonly IPolicyNotificationFactory _policyNotificationFactory;
        private readonly SingleSignOnService _singleSignOnService;
        private readonly IList<string> _unplayTimeGameIds;
        private readonly IWebContentsController _webContentsController;
        private readonly INavigateService _navigateService;
    }
}
