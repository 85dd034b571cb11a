/*
 * Main account user built on the shared user base. The three main-only calls go straight to its
 * client, and a renewed session is saved with the stored user info. The base constructor
 * subscribes OnUserSessionUpdated to the client's session updates, so saving follows every
 * renewal.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Formula.Services.Platform.Data.Login;
using ZalvoMex.Models;
using System;
using System.Collections.Concurrent;
using Formula.Core.Extensions;
using Formula.Domain;
using Formula.Services.Log.Extensions;
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Data.Lime;
using Formula.Services.Platform.Services;
using Formula.Services.Platform.Sts;
using Formula.Services.Platform.Sts.Data;
using ZalvoMex.Handlers;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.PolicyValidator;
using ZalvoMex.ViewModels;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// 메인 유저
    /// </summary>
    public class MainUser : PurpleUserBase
    {
        private const string MultiAccountsKeySuffix = "-MultiAccounts";
        private readonly IMainUserInfoService _mainUserInfoService;
        private readonly INcClient _ncClient;
        private bool? _hasMaintenanceRole;
        private readonly bool _isMultiAccountsEnabled;
        private UserKick _userKick;
        private bool _isKicked;
        private EventHandler<KickReason> _kicked;
        private EventHandler _signedOut;
        private EventHandler<MapPushMessageEventArgs> _mapPushMessageReceived;
        private EventHandler<NotifyPlayEndedEventArgs> _playEnded;

        public MainUser(IMainUserInfoService mainUserInfoService, INcClient ncClient, UserInfo userInfo) : base(ncClient, userInfo)
        {
            _mainUserInfoService = mainUserInfoService;
            _ncClient = ncClient;
        }

        public override Task<IEnumerable<LastPresenceService>> GetLastPresenceServicesAsync() => _ncClient.GetLastPresenceServicesAsync();

        public override Task<string> GetPushTokenAsync(string appId) => _ncClient.GetPushTokenAsync(appId);

        public override Task RefreshUpdateKeyAsync() => _ncClient.RefreshUpdateKeyAsync();

        /// <summary>
        /// Keeps the renewed session with the stored user.
        /// </summary>
        protected override void OnUserSessionUpdated(object sender, LoginResult e)
        {
            // The save is started but not awaited, so the handler returns at once. The session is
            // read from the client's API gate at that moment, not taken from e.
            _mainUserInfoService.AddOrUpdateAsync(Info, _ncClient.GetApiGateUserSession());
        }
    }
}
