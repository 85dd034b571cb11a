/*
 * Client facade for one signed-in session, over two platform gates. The CLI gate supplies sign-in
 * tokens, push tokens and server events. The API gate serves profile, play, store, lounge,
 * reservation and promotion requests by path. The constructor subscribes to four CLI gate events,
 * which are raised again as this class's own events with itself as sender. Dispose removes them
 * and disposes the CLI gate. The push-token update key is the only state kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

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
using Formula.Services.Platform.Data.Lime;
using Newtonsoft.Json;

using ZalvoMex.Exceptions;
using ZalvoMex.Models;
using ZalvoMex.PolicyValidator;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.SignIn;

namespace ZalvoMex.Services
{
    public class NcClient : IDisposable, INcClient
    {
        /// <summary>
        /// App group code put into the cart and wishlist count paths, e.g. CartCountUri becomes
        /// /purple/v1.0/store/pps/cart/count.
        /// </summary>
        private const string StoreAppGroupCode = "pps";
        private readonly RoleService _roleService;
        private bool _disposed;

        /// <summary>
        /// Every path constant below is sent through this gate.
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
        /// Except DeviceUserDataRefreshRequested, each of these events is also reachable under a
        /// second name below whose accessors forward to it, so both names reach the same
        /// subscribers.
        /// </summary>
        public event EventHandler<KickReason> KickedEvent;
        public event EventHandler<MapPushMessageEventArgs> MapPushMessageReceived;
        public event EventHandler DeviceUserDataRefreshRequested;
        public event EventHandler<LoginResult> LoginCheckUpdated;
        public event EventHandler<NotifyPlayEndedEventArgs> PlayEndedReceived;

        // The platform addresses below are not named anywhere in the libraries; they follow the
        // "/purple/v1.0/..." form of 013's API services, all through this session's API gate.
        private const string UserProfileUri = "/purple/v1.0/me/profile";
        private const string PurpleProfileUri = "/purple/v1.0/me/purple_profile";
        private const string LastPresenceServicesUri = "/purple/v1.0/me/presence/services";
        /// <summary>
        /// {0} is an app group code filled by string.Format, e.g. GetGamePlayStatusAsync("abc")
        /// requests /purple/v1.0/me/games/abc/play_status.
        /// </summary>
        private const string PlayStatusUri = "/purple/v1.0/me/games/{0}/play_status";
        private const string PlayTimeUri = "/purple/v1.0/me/games/{0}/play_time";
        private const string CartCountUri = "/purple/v1.0/store/{0}/cart/count";
        private const string WishlistCountUri = "/purple/v1.0/store/{0}/wishlist/count";
        private const string RecentPublicRoomUri = "/purple/v1.0/lime/games/{0}/rooms/recent_public";
        private const string ReservedInstallationsUri = "/purple/v1.0/me/reserved_installations";
        private const string ReservedInstallationUri = "/purple/v1.0/me/reserved_installations/{0}";
        private const string ReservedInstallationCompletedUri = "/purple/v1.0/me/reserved_installations/{0}/completed";
        /// <summary>
        /// {0} gets the promotion key after Uri.EscapeDataString, so a key "a b/c" becomes
        /// a%20b%2Fc.
        /// </summary>
        private const string PromotionByUserUri = "/purple/v1.0/me/promotions/{0}";

        /// <summary>
        /// The key the push-token reply hands back, sent again to refresh it.
        /// </summary>
        private string _updateKey;

        public NcClient(ApiGate apiGate, CliGate cliGate, ILogHandler logHandler, IFileStorageService fileStorageService, RoleService roleService,
            IGameDataService gameDataService, ICloudUserService cloudUserService, ITermsConsentService termsConsentService,
            IAuthenticateService authenticateService, IPolicyValidationService policyValidationService, IGamePurchaseService gamePurchaseService)
        {
            _apiGate = apiGate;
            _cliGate = cliGate;
            _logHandler = logHandler;
            _fileStorageService = fileStorageService;
            _roleService = roleService;
            _gameDataService = gameDataService;
            _cloudUserService = cloudUserService;
            _termsConsentService = termsConsentService;
            _authenticateService = authenticateService;
            _policyValidationService = policyValidationService;
            _gamePurchaseService = gamePurchaseService;
            // Subscribed for the object's lifetime; Dispose removes the same four handlers.
            _cliGate.Kicked += OnKicked;
            _cliGate.PushMessageReceived += OnPushMessageReceived;
            _cliGate.NeedReconnection += OnNeedReconnection;
            _cliGate.NotifyPlayEnded += OnNotifyPlayEnded;
        }

        /// <summary>
        /// Follows the CLI gate's authentication state, not the API gate's.
        /// </summary>
        public bool IsLogged => _cliGate.IsAuthenticated;

        public IGameDataService GameDataService => _gameDataService;

        public ICloudUserService CloudUserService => _cloudUserService;

        public ITermsConsentService TermsConsentService => _termsConsentService;

        public IAuthenticateService AuthenticateService => _authenticateService;

        public IPolicyValidationService PolicyValidationService => _policyValidationService;

        public IGamePurchaseService GamePurchaseService => _gamePurchaseService;

        public event EventHandler<KickReason> SignInKicked
        {
            add => KickedEvent += value;
            remove => KickedEvent -= value;
        }

        public event EventHandler<MapPushMessageEventArgs> PushMessageReceived
        {
            add => MapPushMessageReceived += value;
            remove => MapPushMessageReceived -= value;
        }

        /// <summary>
        /// Raised when the sign-in server asks for a new connection.
        /// </summary>
        public event EventHandler NeedResignIn;

        public event EventHandler<LoginResult> UserSessionUpdated
        {
            add => LoginCheckUpdated += value;
            remove => LoginCheckUpdated -= value;
        }

        public event EventHandler<NotifyPlayEndedEventArgs> NotifyPlayEnded
        {
            add => PlayEndedReceived += value;
            remove => PlayEndedReceived -= value;
        }

        public async Task<string> GetTokenOrEmptyAsync(string appId)
        {
            try
            {
                // A null token and any exception both become an empty string, so callers test for
                // empty rather than catch; the exception is logged.
                return await _cliGate.RequestTokenAsync(appId).ConfigureAwait(false) ?? string.Empty;
            }
            catch (Exception e)
            {
                _logHandler.WriteException(e, nameof(GetTokenOrEmptyAsync));
                return string.Empty;
            }
        }

        public async Task<bool> HasRoleAsync(string appId, params MyRoles[] roles)
        {
            // RoleService gives an empty list when its request fails, so a failed lookup reads as
            // holding no role.
            var myRoles = await _roleService.GetMyRolesAsync(appId).ConfigureAwait(false);
            // True when at least one requested role is held; with no roles passed the result is
            // false.
            return roles.Any(myRoles.Contains);
        }

        public Task<UserProfile> GetUserProfileAsync() => _apiGate.GetAsync<UserProfile>(UserProfileUri);

        public async Task<IEnumerable<LastPresenceService>> GetLastPresenceServicesAsync() =>
            await _apiGate.GetAsync<List<LastPresenceService>>(LastPresenceServicesUri).ConfigureAwait(false);

        /// <summary>
        /// Asks the sign-in server for the app's push token and keeps the update key it returns.
        /// </summary>
        public async Task<string> GetPushTokenAsync(string appId)
        {
            // The stored key, null before the first reply, is sent along with the app id.
            var reply = await _cliGate.GetPushTokenAsync(appId, _updateKey).ConfigureAwait(false);
            // A reply whose body is not a PushTokenResult yields an empty token and leaves the
            // stored key as it was.
            if (!(reply?.Body is PushTokenResult result))
                return string.Empty;
            // A reply without an update key keeps the previous one, so a later refresh still has a
            // key to send.
            _updateKey = result.UpdateKey ?? _updateKey;
            return result.Token ?? string.Empty;
        }

        /// <summary>
        /// Nothing to refresh before a push token was asked for.
        /// </summary>
        public async Task RefreshUpdateKeyAsync()
        {
            if (string.IsNullOrEmpty(_updateKey))
                return;
            var reply = await _cliGate.RefreshUpdateKeyAsync(_updateKey).ConfigureAwait(false);
            // The key is replaced only when the reply carries a non-empty one; otherwise the old
            // key stays.
            if (reply?.Body is RefreshUpdateKeyResult result && !string.IsNullOrEmpty(result.UpdateKey))
                _updateKey = result.UpdateKey;
        }

        /// <summary>
        /// Built afresh from the API gate's current user id and session on each call.
        /// </summary>
        public UserSession GetApiGateUserSession() => new UserSession(_apiGate.UserId, _apiGate.Session);

        public Task<CurrentPlayStatusInfo> GetGamePlayStatusAsync(string appGroupCode) =>
            _apiGate.GetAsync<CurrentPlayStatusInfo>(string.Format(PlayStatusUri, appGroupCode));

        public Task<CurrentPlayTimeInfo> GetGamePlayTimeAsync(string appGroupCode) =>
            _apiGate.GetAsync<CurrentPlayTimeInfo>(string.Format(PlayTimeUri, appGroupCode));

        /// <summary>
        /// A null response counts as zero, so a failed read shows an empty cart; the wishlist count
        /// below works the same way.
        /// </summary>
        public async Task<int> GetCartCountAsync() =>
            (await _apiGate.GetAsync<CountResponse>(string.Format(CartCountUri, StoreAppGroupCode)).ConfigureAwait(false))?.Count ?? 0;

        public async Task<int> GetWishlistCountAsync() =>
            (await _apiGate.GetAsync<CountResponse>(string.Format(WishlistCountUri, StoreAppGroupCode)).ConfigureAwait(false))?.Count ?? 0;

        public Task<PurpleProfileInfoResponse> GetPurpleProfileAsync() => _apiGate.GetAsync<PurpleProfileInfoResponse>(PurpleProfileUri);

        public Task<RecentPublicRoomInfoResponse> GetRecentPublicRoomInfoAsync(string appGroupCode) =>
            _apiGate.GetAsync<RecentPublicRoomInfoResponse>(string.Format(RecentPublicRoomUri, appGroupCode));

        public async Task<IEnumerable<string>> GetReservedInstallationGamesAsync() =>
            await _apiGate.GetAsync<List<string>>(ReservedInstallationsUri).ConfigureAwait(false);

        public Task<ReservedInstallationGameInfo> GetReservedInstallationGameInfoAsync(string appGroupCode) =>
            _apiGate.GetAsync<ReservedInstallationGameInfo>(string.Format(ReservedInstallationUri, appGroupCode));

        public async Task<bool> ReserveInstallationAsync(string appGroupCode)
        {
            // False both for no response and for an unsuccessful one.
            var response = await _apiGate.PostAsync(string.Format(ReservedInstallationUri, appGroupCode)).ConfigureAwait(false);
            return response != null && response.IsSuccessful;
        }

        /// <summary>
        /// The typed response is not handed back; the caller only learns that the request finished.
        /// </summary>
        public Task SetReservedInstallationCompletedAsync(string appGroupCode) =>
            _apiGate.PutAsync<CountResponse>(string.Format(ReservedInstallationCompletedUri, appGroupCode));

        public async Task<IPromotionOnlyOneResponse> PostPromotionByUserAsync(string key) =>
            await _apiGate.PostAsync<PromotionOnlyOneResponse>(string.Format(PromotionByUserUri, Uri.EscapeDataString(key))).ConfigureAwait(false);

        /// <summary>
        /// Leaves the sign-in server's events and closes its connection.
        /// </summary>
        public void Dispose()
        {
            // The flag makes repeated Dispose calls do nothing, so the CLI gate is disposed once.
            if (_disposed)
                return;
            _disposed = true;
            // The handlers are detached before the gate is disposed.
            _cliGate.Kicked -= OnKicked;
            _cliGate.PushMessageReceived -= OnPushMessageReceived;
            _cliGate.NeedReconnection -= OnNeedReconnection;
            _cliGate.NotifyPlayEnded -= OnNotifyPlayEnded;
            _cliGate.Dispose();
        }

        /// <summary>
        /// Each handler re-raises with this client as sender, so subscribers see the NcClient
        /// rather than the gate.
        /// </summary>
        private void OnKicked(object sender, KickReason reason) => KickedEvent?.Invoke(this, reason);

        private void OnPushMessageReceived(object sender, MapPushMessageEventArgs e) => MapPushMessageReceived?.Invoke(this, e);

        /// <summary>
        /// The gate's NeedReconnection surfaces as NeedResignIn.
        /// </summary>
        private void OnNeedReconnection(object sender, EventArgs e) => NeedResignIn?.Invoke(this, e);

        private void OnNotifyPlayEnded(object sender, NotifyPlayEndedEventArgs e) => PlayEndedReceived?.Invoke(this, e);

        /// <summary>
        /// A count answer of the store.
        /// </summary>
        private sealed class CountResponse
        {
            /// <summary>
            /// Maps the JSON field count; a missing field leaves zero.
            /// </summary>
            [JsonProperty("count")]
            public int Count { get; set; }
        }

        private sealed class PromotionOnlyOneResponse : IPromotionOnlyOneResponse
        {
        }
    }
}
