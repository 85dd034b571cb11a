/*
 * Client of the platform for a signed-in session. It exposes game data, cloud user, terms consent,
 * authentication, policy validation and purchase services, plus token and role checks per app id.
 * Its async queries cover profile, presence, play status and time, cart and wishlist counts,
 * reserved installations and promotions. Session events report a kick with its KickReason, push
 * messages, a need to sign in again, updated login results and ended play. It is IDisposable.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Formula.Data.Game;
using Formula.Data.Models;
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Data.Login;
using Formula.Services.Platform.Data.Lime;
using Formula.Services.Platform.Services;
using Formula.Services.Platform.Sts;
using Formula.Services.Platform.Sts.Data;
using ZalvoMex.PolicyValidator;
using ZalvoMex.Models;
using ZalvoMex.Services.SignIn;

namespace ZalvoMex.Services
{
    public interface INcClient : IDisposable
    {
        bool IsLogged { get; }

        IGameDataService GameDataService { get; }

        ICloudUserService CloudUserService { get; }

        ITermsConsentService TermsConsentService { get; }

        IAuthenticateService AuthenticateService { get; }

        IPolicyValidationService PolicyValidationService { get; }

        IGamePurchaseService GamePurchaseService { get; }

        /// <summary>
        /// Takes an app id, as do HasRoleAsync and GetPushTokenAsync.
        /// </summary>
        Task<string> GetTokenOrEmptyAsync(string appId);

        Task<bool> HasRoleAsync(string appId, params MyRoles[] roles);

        event EventHandler<KickReason> SignInKicked;

        event EventHandler<MapPushMessageEventArgs> PushMessageReceived;

        event EventHandler NeedResignIn;

        event EventHandler<LoginResult> UserSessionUpdated;

        event EventHandler<NotifyPlayEndedEventArgs> NotifyPlayEnded;

        Task<UserProfile> GetUserProfileAsync();

        Task<IEnumerable<LastPresenceService>> GetLastPresenceServicesAsync();

        Task<string> GetPushTokenAsync(string appId);

        Task RefreshUpdateKeyAsync();

        /// <summary>
        /// The only synchronous session getter; the other queries return tasks.
        /// </summary>
        UserSession GetApiGateUserSession();

        Task<CurrentPlayStatusInfo> GetGamePlayStatusAsync(string appGroupCode);

        Task<CurrentPlayTimeInfo> GetGamePlayTimeAsync(string appGroupCode);

        Task<int> GetCartCountAsync();

        Task<int> GetWishlistCountAsync();

        Task<PurpleProfileInfoResponse> GetPurpleProfileAsync();

        Task<RecentPublicRoomInfoResponse> GetRecentPublicRoomInfoAsync(string appGroupCode);

        /// <summary>
        /// Reserved installations go by app group code: the list, one game's info, reserving, and
        /// marking as completed.
        /// </summary>
        Task<IEnumerable<string>> GetReservedInstallationGamesAsync();

        Task<ReservedInstallationGameInfo> GetReservedInstallationGameInfoAsync(string appGroupCode);

        Task<bool> ReserveInstallationAsync(string appGroupCode);

        Task SetReservedInstallationCompletedAsync(string appGroupCode);

        Task<IPromotionOnlyOneResponse> PostPromotionByUserAsync(string key);
    }
}
