/*
 * Sub account user. Its main-only calls go to its own client, renewed sessions are saved to the
 * sub-user store, and equality follows the user info, so two instances for one account compare
 * equal.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Data.Login;
using System;
using Formula.Core.Extensions;
using Formula.Domain;
using Formula.Services.Log.Extensions;
using Formula.Services.Platform.Services;
using ZalvoMex.Models;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// 서브 계정 유저
    /// </summary>
    public class SubUser : PurpleUserBase, System.IEquatable<SubUser>
    {
        private SubSignInService _subSignInService;
        private ISubUserInfoService _subUserInfoService;

        private readonly INcClient _ncClient;

        public SubUser(SubSignInService subSignInService, ISubUserInfoService subUserInfoService, INcClient ncClient, UserInfo userInfo) : base(ncClient, userInfo)
        {
            _subSignInService = subSignInService;
            _subUserInfoService = subUserInfoService;
            _ncClient = ncClient;
        }

        public override Task<IEnumerable<LastPresenceService>> GetLastPresenceServicesAsync() => _ncClient.GetLastPresenceServicesAsync();

        public override Task<string> GetPushTokenAsync(string appId) => _ncClient.GetPushTokenAsync(appId);

        public override Task RefreshUpdateKeyAsync() => _ncClient.RefreshUpdateKeyAsync();

        /// <summary>
        /// Keeps the renewed session with the stored sub-user.
        /// </summary>
        protected override void OnUserSessionUpdated(object sender, LoginResult e)
        {
            // The save is not awaited; the session is taken from the client's API gate when the
            // event fires.
            _subUserInfoService.AddOrUpdateAsync(Info, _ncClient.GetApiGateUserSession());
        }

        /// <summary>
        /// The same sub user is the same account (its user id), whatever sign-in made it.
        /// </summary>
        public bool Equals(SubUser other) => other != null && EqualityComparer<UserInfo>.Default.Equals(Info, other.Info);

        /// <summary>
        /// Null, or any object that is not a SubUser, compares unequal.
        /// </summary>
        public override bool Equals(object obj) => Equals(obj as SubUser);

        /// <summary>
        /// Hashes the user id; a missing info or id hashes to 0.
        /// </summary>
        public override int GetHashCode() => Info?.UserId?.GetHashCode() ?? 0;
    }
}
