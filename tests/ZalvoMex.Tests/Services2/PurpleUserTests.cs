using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Formula.Data.Models;
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Data.Lime;
using Formula.Services.Platform.Data.Login;
using Formula.Services.Platform.Services;
using Formula.Services.Platform.Sts;
using Formula.Services.Platform.Sts.Data;
using Xunit;
using ZalvoMex.Models;
using ZalvoMex.PolicyValidator;
using ZalvoMex.Services;
using ZalvoMex.Services.SignIn;

namespace ZalvoMex.Tests.Services2
{
    public class PurpleUserTests
    {
        /// <summary>Records promotion posts and role questions; nothing else is used.</summary>
        private sealed class NcClient : INcClient
        {
            public List<string> Posted { get; } = new List<string>();
            public List<MyRoles> AskedRoles { get; } = new List<MyRoles>();
            public Task<IPromotionOnlyOneResponse> PostPromotionByUserAsync(string key) { Posted.Add(key); return Task.FromResult<IPromotionOnlyOneResponse>(new Response()); }
            public Task<bool> HasRoleAsync(string appId, params MyRoles[] roles) { AskedRoles.AddRange(roles); return Task.FromResult(true); }
            public event EventHandler<LoginResult> UserSessionUpdated { add { } remove { } }
            public event EventHandler<KickReason> SignInKicked { add { } remove { } }
            public event EventHandler<MapPushMessageEventArgs> PushMessageReceived { add { } remove { } }
            public event EventHandler NeedResignIn { add { } remove { } }
            public event EventHandler<NotifyPlayEndedEventArgs> NotifyPlayEnded { add { } remove { } }
            public bool IsLogged => throw new NotImplementedException();
            public IGameDataService GameDataService => throw new NotImplementedException();
            public ICloudUserService CloudUserService => throw new NotImplementedException();
            public ITermsConsentService TermsConsentService => throw new NotImplementedException();
            public IAuthenticateService AuthenticateService => throw new NotImplementedException();
            public IPolicyValidationService PolicyValidationService => throw new NotImplementedException();
            public IGamePurchaseService GamePurchaseService => throw new NotImplementedException();
            public Task<string> GetTokenOrEmptyAsync(string appId) => throw new NotImplementedException();
            public Task<UserProfile> GetUserProfileAsync() => throw new NotImplementedException();
            public Task<IEnumerable<LastPresenceService>> GetLastPresenceServicesAsync() => throw new NotImplementedException();
            public Task<string> GetPushTokenAsync(string appId) => throw new NotImplementedException();
            public Task RefreshUpdateKeyAsync() => throw new NotImplementedException();
            public UserSession GetApiGateUserSession() => throw new NotImplementedException();
            public Task<CurrentPlayStatusInfo> GetGamePlayStatusAsync(string appGroupCode) => throw new NotImplementedException();
            public Task<CurrentPlayTimeInfo> GetGamePlayTimeAsync(string appGroupCode) => throw new NotImplementedException();
            public Task<int> GetCartCountAsync() => throw new NotImplementedException();
            public Task<int> GetWishlistCountAsync() => throw new NotImplementedException();
            public Task<PurpleProfileInfoResponse> GetPurpleProfileAsync() => throw new NotImplementedException();
            public Task<RecentPublicRoomInfoResponse> GetRecentPublicRoomInfoAsync(string appGroupCode) => throw new NotImplementedException();
            public Task<IEnumerable<string>> GetReservedInstallationGamesAsync() => throw new NotImplementedException();
            public Task<ReservedInstallationGameInfo> GetReservedInstallationGameInfoAsync(string appGroupCode) => throw new NotImplementedException();
            public Task<bool> ReserveInstallationAsync(string appGroupCode) => throw new NotImplementedException();
            public Task SetReservedInstallationCompletedAsync(string appGroupCode) => throw new NotImplementedException();
            public void Dispose() { }
        }

        private sealed class Response : IPromotionOnlyOneResponse { }

        [Fact]
        public async Task A_promotion_key_is_posted_once_and_the_cafe_role_is_asked_for_the_app()
        {
            var client = new NcClient();
            var user = new MainUser(null, client, null);

            Assert.NotNull(await user.SetPromotionByUserAsync("spring"));
            Assert.Null(await user.SetPromotionByUserAsync("spring"));
            Assert.NotNull(await user.SetPromotionByUserAsync("summer"));
            Assert.True(await user.GetIsCBTInternetCafeRoleAsync("app"));

            Assert.Equal(new[] { "spring", "summer" }, client.Posted);
            Assert.Equal(MyRoles.CBTPCCafe, Assert.Single(client.AskedRoles));
        }
    }
}
