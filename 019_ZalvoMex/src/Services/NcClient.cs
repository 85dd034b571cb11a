using System;

using Autofac;

using Formula.Data.Models;
using Formula.Domain;
using Formula.Infrastructure.Logging;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Data.Login;
using Formula.Services.Platform.Services;
using Formula.Services.Platform.Sts;
using Formula.Services.Platform.Sts.Data;
using Formula.Storage;

using ZalvoMex.Exceptions;
using ZalvoMex.Models;
using ZalvoMex.PolicyValidator;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.SignIn;

namespace ZalvoMex.Services
{
    /// <summary>
    /// Platform client wrapping the gates, login, terms and purchase services for the signed-in
    /// session.
    /// </summary>
    public class NcClient : IDisposable, INcClient
    {
        /// <summary>
        /// App group code sent for store requests.
        /// </summary>
        private const string StoreAppGroupCode = "pps";
        private readonly RoleService _roleService;
        /// <summary>
        /// Guards Dispose so resources are released only once.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// API and CLI gates are held for the client's whole lifetime and are readonly.
        /// </summary>
        private readonly ApiGate _apiGate;
        private readonly CliGate _cliGate;
        private readonly ILogHandler _logHandler;
        private readonly IFileStorageService _fileStorageService;
        private readonly IGameDataService _gameDataService;
        private readonly ICloudUserService _cloudUserService;
        private readonly ITermsConsentService _termsConsentService;

        private readonly IAuthenticateService _authenticateService;
        private readonly IPolicyValidationService _policyValidationService;
        private readonly IGamePurchaseService _gamePurchaseService;

        /// <summary>
        /// Raised when the server ends this session, with the reason.
        /// </summary>
        public event EventHandler<KickReason> KickedEvent;
        /// <summary>
        /// Push messages from the platform go to subscribers, so handlers must not assume the UI
        /// thread.
        /// </summary>
        public event EventHandler<MapPushMessageEventArgs> MapPushMessageReceived;
        public event EventHandler DeviceUserDataRefreshRequested;
        /// <summary>
        /// Reports each login check result.
        /// </summary>
        public event EventHandler<LoginResult> LoginCheckUpdated;
        /// <summary>
        /// Raised when the server reports that play has ended.
        /// </summary>
        public event EventHandler<NotifyPlayEndedEventArgs> PlayEndedReceived;
    }
}
