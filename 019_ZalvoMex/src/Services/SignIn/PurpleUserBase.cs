using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Autofac;
using Formula.Core.Extensions;
using Formula.Core.Services;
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
        /// Promotion keys already known to exist, so they are not requested again. A ConcurrentBag
        /// keeps duplicates and cannot remove items.
        /// </summary>
        private readonly ConcurrentBag<string> _promotionAlreadyExistsSet;
        /// <summary>
        /// Cached DGT role; HasDgtRoleAsync(refresh: true) fetches it again.
        /// </summary>
        private bool? _hasDgtRole;
        private INcClient _ncClient;
        private UserInfo _userInfo;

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
