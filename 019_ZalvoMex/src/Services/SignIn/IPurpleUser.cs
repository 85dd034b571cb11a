using System.Collections.Generic;
using System.Threading.Tasks;
using Formula.Data.Game;
using Formula.Data.Models;
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Data.Character;
using Formula.Services.Platform.Data.Lime;
using Formula.Services.Platform.Services;
using ZalvoMex.Handlers;
using ZalvoMex.Models;
using ZalvoMex.PolicyValidator;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// 퍼플 유저
    /// </summary>
    public interface IPurpleUser
    {
        /// <summary>
        /// 로그인 여부 
        /// </summary>
        bool IsLogged { get; }

        /// <summary>
        /// 유저 정보
        /// </summary>
        UserInfo Info { get; }

        /// <summary>
        /// 게임 데이터 서비스
        /// </summary>
        IGameDataService GameDataService { get; }

        /// <summary>
        /// 클라우드 유저 서비스
        /// </summary>
        ICloudUserService CloudUserService { get;  }

        /// <summary>
        /// 서비스 이용 약관 동의 서비스
        /// </summary>
        ITermsConsentService TermsConsentService { get; }

        /// <summary>
        /// 로그인, 로그아웃, 인증 토큰 서비스 
        /// </summary>
        IAuthenticateService AuthenticateService { get; }

        /// <summary>
        /// 정책 검증 서비스
        /// </summary>
        IPolicyValidationService PolicyValidationService { get; }

        /// <summary>
        /// 게임 구입 서비스
        /// </summary>
        IGamePurchaseService GamePurchaseService { get; }

        /// <summary>
        /// 유저 프로필 얻기
        /// </summary>
        /// <returns>유저 프로필</returns>
        Task<UserProfile> GetUserProfileAsync();

        /// <summary>
        /// 인증 토큰 얻기
        /// </summary>
        /// <param name="appId">앱 ID</param>
        /// <returns>인증 토큰</returns>
        Task<string> GetTokenAsync(string appId);

        /// <summary>
        /// 유저 롤 얻기
        /// </summary>
        /// <param name="appId">앱 ID</param>
        /// <param name="roles">얻고자 하는 롤 목록</param>
        /// <returns>유저의 롤 여부</returns>
        Task<bool> HasRoleAsync(string appId, params MyRoles[] roles);

        /// <summary>
        /// 로그아웃
        /// </summary>
        Task SignOutAsync();

        /// <summary>
        /// 초기화
        /// </summary>
        void Reset();

        /// <summary>
        /// 최근 플레이 서비스 목록 얻기 (Main Only)
        /// </summary>
        /// <returns>최근 플레이 서비스 목록</returns>
        Task<IEnumerable<LastPresenceService>> GetLastPresenceServicesAsync();

        /// <summary>
        /// 푸시 토큰 얻기 (Main Only)
        /// </summary>
        /// <param name="appId">앱 아이디</param>
        /// <returns>푸시 토큰</returns>
        Task<string> GetPushTokenAsync(string appId);

        /// <summary>
        /// 업데이트 키 갱신 (Main Only)
        /// </summary>
        Task RefreshUpdateKeyAsync();

        /// <summary>
        /// 유저의 유지보수 롤 여부 확인
        /// </summary>
        /// <param name="maintenanceRoles">정책 제어 롤</param>
        /// <returns>유지보수 롤 여부</returns>
        Task<bool> GetHasMaintenanceRoleAsync(MyRoles[] maintenanceRoles = null);

        /// <summary>
        /// 유저의 부족한 정책 찾기
        /// </summary>
        /// <param name="gameId">게임 식별자</param>
        /// <returns>부족한 정책</returns>
        Task<DeficientPolicy> GetDeficientPolicyAsync(string gameId);

        /// <summary>
        /// 인터넷 카페 유저 확인
        /// </summary>
        /// <param name="appId">앱 ID</param>
        /// <returns>인터넷 카페 유저 여부</returns>
        Task<bool> GetIsCBTInternetCafeRoleAsync(string appId);

        /// <summary>
        /// 유저가 이용할 수 있는 계정 타입인지
        /// </summary>
        /// <param name="gameConfig">게임 설정 식별자</param>
        /// <returns>유저가 이용할 수 있는 계정 타입인지 여부</returns>
        bool GetIsAvailableGame(IGameConfig gameConfig);
        
        /// <summary>
        /// 체험판 계정 여부
        /// </summary>
        /// <returns>체험판 계정 여부</returns>
        bool IsMarketAccount();

        /// <summary>
        /// 현재 플레이 상황 얻기 (Main only)
        /// </summary>
        /// <param name="appGroupCode">앱 그룹 코드</param>
        /// <returns>현재 플레이 상황</returns>
        Task<CurrentPlayStatusInfo> GetGamePlayStatusAsync(string appGroupCode);

        /// <summary>
        /// 마지막 게임 캐릭터 정보
        /// </summary>
        /// <param name="gameConfig">게임 환경설정 식별자</param>
        /// <returns>게임 캐릭터 정보</returns>
        Task<GameCharacterData> GetLastGameCharacterDataAsync(IGameConfig gameConfig);

        /// <summary>
        /// 퍼플 프로필 정보
        /// </summary>
        /// <returns>퍼플 프로필 정보</returns>
        Task<PurpleProfileInfoResponse> GetPurpleProfileAsync();

        /// <summary>
        /// 게임 최근 공개 LIME 방 정보
        /// </summary>
        /// <param name="appGroupCode">앱 그룹 코드</param>
        /// <returns>게임 최근 공개 LIME 방 정보</returns>
        Task<RecentPublicRoomInfoResponse> GetRecentPublicRoomInfoAsync(string appGroupCode);

        /// <summary>
        /// 현재 플레이 시간 얻기
        /// </summary>
        /// <param name="appGroupCode">앱 그룹 코드</param>
        /// <returns>현재 플레이 시간</returns>
        Task<CurrentPlayTimeInfo> GetGamePlayTimeAsync(string appGroupCode);

        /// <summary>
        /// 유저 프로모션 내용 세팅하기
        /// </summary>
        /// <param name="key">프로모션 키</param>
        /// <returns>프로모션 결과</returns>
        Task<IPromotionOnlyOneResponse> SetPromotionByUserAsync(string key);

        /// <summary>
        /// DGT 파이프라인 권한 여부
        /// </summary>
        /// <param name="refresh">갱신 여부</param>
        /// <returns>DGT 파이프라인 권한 여부</returns>
        Task<bool> HasDgtRoleAsync(bool refresh = false);
    }
}
