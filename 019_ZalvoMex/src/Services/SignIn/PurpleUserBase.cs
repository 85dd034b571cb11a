/*
 * Base for a signed-in account. Most members forward to the single client given at construction,
 * so a user's live state sits in that client and its gates. The constructor subscribes the
 * subclass's OnUserSessionUpdated to the client's session renewals. SetPromotionByUserAsync
 * remembers keys already posted, so each key reaches the platform at most once per user object.
 * Sign-out and Reset go through the client's authenticate service, and several role, game and
 * account queries throw NotSupportedException.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Formula.Data.Game;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Autofac;
using Formula.Core.Extensions;
using Formula.Data.GameServices;
using Formula.Data.Models;
using Formula.Services.Log.Extensions;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Data.Character;
using Formula.Services.Platform.Data.Lime;
using Formula.Services.Platform.Data.Login;
using Formula.Services.Platform.Services;
using ZalvoMex.Models;
using ZalvoMex.PolicyValidator;
using ZalvoMex.Services.Agent;
using ReactiveUI;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// 퍼플 유저 (퍼플 계정 정보)
    /// </summary>
    public abstract class PurpleUserBase : IPurpleUser
    {
        /// <summary>
        /// Only ever added to, so a key posted once is skipped for the rest of this user object's
        /// life.
        /// </summary>
        private readonly ConcurrentBag<string> _promotionAlreadyExistsSet;
        /// <summary>
        /// Set back to null by Reset.
        /// </summary>
        private bool? _hasDgtRole;
        private INcClient _ncClient;
        private UserInfo _userInfo;

        protected PurpleUserBase(INcClient ncClient, UserInfo userInfo)
        {
            _promotionAlreadyExistsSet = new ConcurrentBag<string>();
            _ncClient = ncClient;
            _userInfo = userInfo;
            // Binds the subclass override, so MainUser and SubUser each save renewed sessions to
            // their own store.
            _ncClient.UserSessionUpdated += OnUserSessionUpdated;
        }

        public bool IsLogged => _ncClient.IsLogged;

        public UserInfo Info => _userInfo;

        public IGameDataService GameDataService => _ncClient.GameDataService;

        public ICloudUserService CloudUserService => _ncClient.CloudUserService;

        public ITermsConsentService TermsConsentService => _ncClient.TermsConsentService;

        public IAuthenticateService AuthenticateService => _ncClient.AuthenticateService;

        public IPolicyValidationService PolicyValidationService => _ncClient.PolicyValidationService;

        public IGamePurchaseService GamePurchaseService => _ncClient.GamePurchaseService;

        public Task<UserProfile> GetUserProfileAsync() => _ncClient.GetUserProfileAsync();

        public Task<string> GetTokenAsync(string appId) => _ncClient.GetTokenOrEmptyAsync(appId);

        public Task<bool> HasRoleAsync(string appId, params MyRoles[] roles) => _ncClient.HasRoleAsync(appId, roles);

        /// <summary>
        /// For AuthenticateService this logs out of the CLI gate and clears the API gate's user and
        /// session.
        /// </summary>
        public Task SignOutAsync() => AuthenticateService.SignOutAsync();

        public void Reset()
        {
            // The cached DGT role is cleared first, then the API gate's user and session through
            // the authenticate service.
            _hasDgtRole = null;
            AuthenticateService.Reset();
        }

        /// <summary>
        /// Checks this user's stored info against the policy of the given game.
        /// </summary>
        public Task<DeficientPolicy> GetDeficientPolicyAsync(string gameId) => PolicyValidationService.GetDeficientPolicyAsync(_userInfo, gameId);

        /// <summary>
        /// Checks only the CBTPCCafe role for the app.
        /// </summary>
        public Task<bool> GetIsCBTInternetCafeRoleAsync(string appId) => HasRoleAsync(appId, MyRoles.CBTPCCafe);

        public Task<CurrentPlayStatusInfo> GetGamePlayStatusAsync(string appGroupCode) => _ncClient.GetGamePlayStatusAsync(appGroupCode);

        public Task<PurpleProfileInfoResponse> GetPurpleProfileAsync() => _ncClient.GetPurpleProfileAsync();

        public Task<RecentPublicRoomInfoResponse> GetRecentPublicRoomInfoAsync(string appGroupCode) => _ncClient.GetRecentPublicRoomInfoAsync(appGroupCode);

        public Task<CurrentPlayTimeInfo> GetGamePlayTimeAsync(string appGroupCode) => _ncClient.GetGamePlayTimeAsync(appGroupCode);

        /// <summary>
        /// A key already known to exist is not posted again; null is returned for it.
        /// </summary>
        public async Task<IPromotionOnlyOneResponse> SetPromotionByUserAsync(string key)
        {
            // A repeated key returns null without contacting the platform; a first call posts it
            // and returns the response.
            if (_promotionAlreadyExistsSet.Contains(key))
            {
                return null;
            }

            var response = await _ncClient.PostPromotionByUserAsync(key).ConfigureAwait(false);
            // The key is recorded only after the post returns, so if the post throws, a later call
            // posts the key again.
            _promotionAlreadyExistsSet.Add(key);
            return response;
        }

        // Nothing in the program calls the members below, and neither the fields nor the client
        // tell what they ask the platform: they are left unsupported.
        public virtual Task<bool> GetHasMaintenanceRoleAsync(MyRoles[] maintenanceRoles = null) => throw new System.NotSupportedException();

        /// <summary>
        /// Like the other members below, this throws for every input.
        /// </summary>
        public virtual bool GetIsAvailableGame(IGameConfig gameConfig) => throw new System.NotSupportedException();

        public virtual bool IsMarketAccount() => throw new System.NotSupportedException();

        public virtual Task<GameCharacterData> GetLastGameCharacterDataAsync(IGameConfig gameConfig) => throw new System.NotSupportedException();

        public virtual Task<bool> HasDgtRoleAsync(bool refresh = false) => throw new System.NotSupportedException();

        /// <summary>
        /// 최근 플레이 서비스 목록 얻기
        /// </summary>
        /// <returns>최근 플레이 서비스 목록</returns>
        public abstract Task<IEnumerable<LastPresenceService>> GetLastPresenceServicesAsync();

        /// <summary>
        /// 푸시 토큰 얻기
        /// </summary>
        /// <param name="appId">앱 아이디</param>
        /// <returns>푸시 토큰</returns>
        public abstract Task<string> GetPushTokenAsync(string appId);

        /// <summary>
        /// 업데이트 키 갱신
        /// </summary>
        public abstract Task RefreshUpdateKeyAsync();

        /// <summary>
        /// 유저 세션 갱신 처리
        /// </summary>
        /// <param name="sender">보낸 객체</param>
        /// <param name="e">로그인 결과</param>
        protected abstract void OnUserSessionUpdated(object sender, LoginResult e);
    }
}
