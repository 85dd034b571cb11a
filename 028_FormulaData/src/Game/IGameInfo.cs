using Formula.Core.Types;
using Formula.Data.Game;
using System;

using Formula.Services.Log.Models;

namespace Formula.Data.Game
{
    /// <summary>
    /// Members shared by a build and its common info, so either one can be passed where settings
    /// are read.
    /// </summary>
    public interface IGameInfo
    {
        /// <summary>
        /// 서비스 AppId
        /// </summary>
        string ServiceAppId { get; }
        /// <summary>
        /// Channel Name(Live, Dev).
        /// </summary>
        string ChannelName { get; }
        /// <summary>
        /// Channel Type.
        /// </summary>
        GameChannelType ChannelType { get; }
        /// <summary>
        /// 업데이트 정보. 
        /// </summary>
        UpdateInfo UpdateInfo { get; }
        /// <summary>
        /// 점검 정보.
        /// </summary>
        MaintenanceInfo MaintenanceInfo { get; }
        /// <summary>
        /// 연령 등급 정보.
        /// </summary>
        AgeRatingInfo AgeRatingInfo { get; }
        /// <summary>
        /// 타이틀 정보.
        /// </summary>
        TitleInfo TitleInfo { get; }
        /// <summary>
        /// Purple Game Bar 지원 여부.
        /// </summary>
        bool SupportsPurpleGameBar { get; }
        /// <summary>
        /// Purple On 지원 여부.
        /// <para><see cref="GameGroupInfo.SupportsPurpleOn"/></para>
        /// </summary>
        bool SupportsPurpleOn { get; }
        /// <summary>
        /// 언어 정보.
        /// </summary>
        LanguageInfo LanguageInfo { get; }
        /// <summary>
        /// 테스트 할 수 있는 계정의 역할을 나타냄.
        /// </summary>
        /// <seealso cref="Formula.Core.Types.Roles"/>
        Formula.Data.Models.MyRoles[] TestRoles { get; }
        /// <summary>
        /// 멀티플레이 계정 일괄 관리 여부. 
        /// </summary>
        bool CanManageMultiplayAccountsInBulk { get; }
        /// <summary>
        /// 멀티 최대 실행 가능한 수.
        /// </summary>
        int MultiplayMaxCount { get; }
        /// <summary>
        /// 게임 종료 지연 시간.
        /// </summary>
        int ExitingDelay { get; }
        /// <summary>
        /// 실행이 가능한 계정의 역할을 나타내는.
        /// </summary>
        /// <seealso cref="Formula.Core.Types.Roles"/>
         Formula.Data.Models.MyRoles[] ValidFilesRoles { get; }
        /// <summary>
        /// 게임 팔레트.
        /// </summary>
        string[] CharacterUris { get; }
        /// <summary>
        /// 설치 정보.
        /// </summary>
        InstallInfo InstallInfo { get; }
        /// <summary>
        /// 벤치마크 실행 여부.
        /// </summary>
        bool UseBenchmark { get; }
        /// <summary>
        /// 새 벤치마크 보여줄 지 여부를 나타냄, UI상 "New"라는 텍스트를 붙임.
        /// </summary>
        bool ShowNewBenchmark { get; }
        /// <summary>
        /// Cloud 정보.
        /// </summary>
        CloudInfo CloudInfo { get; }
        /// <summary>
        /// Billing 정보.
        /// </summary>
        BillingInfo BillingInfo { get; }
        /// <summary>
        /// 게임 AppId.
        /// </summary>
        string AppId { get; }
        /// <summary>
        /// 게임의 AppGroupCode.
        /// </summary>
        string AppGroupCode { get; }
        /// <summary>
        /// 컨트롤러 지원 여부. 현재는 실행 전용으로만 쓰임.
        /// </summary>
        bool UseController { get; }
        /// <summary>
        /// New 게임 빋드 여부를 나타냄.
        /// </summary>
        bool ShowNewGameBuild { get; }
        /// <summary>
        /// 최소 필요한 윈도우즈 버전.
        /// </summary>
        WindowsVersion? MinimumRequiredWindowsVersion { get; }
        /// <summary>
        /// Not documented here; set from the game settings.
        /// </summary>
        AppsFlyerInfo AppsFlyerInfo { get; }
        /// <summary>
        /// 게임에서 연령 등급 문제로 제한하는 연령대를 배열로 관리.
        /// </summary>
        int[] BanCodes { get; }
        /// <summary>
        /// 알림 팝업 게임 이미지 URl.
        /// </summary>
        string NotiGameImage { get; }
        /// <summary>
        /// 멀티 창의 게임 이미지 URL.
        /// </summary>
        string MultiGameImage { get; }
        /// <summary>
        /// 설치 완료 여부.
        /// </summary>
        bool IsInstalled { get; set; }
        /// <summary>
        /// 게임 바이너리 정보.
        /// </summary>
        ClientInfo ClientInfo { get; }
        /// <summary>
        /// Policy 검증기 타입 목록.
        /// </summary>
        Type[] PolicyValidator { get; }
        /// <summary>
        /// 게임의 Live, Dev Initialize 여부. 
        /// </summary>
        bool IsInitialized { get; set; }
        /// <summary>
        /// 게임의 End of Service 여부.
        /// </summary>
        bool EndOfService { get; }
        /// <summary>
        /// Release Game(Dev) 여부.
        /// </summary>
        bool IsRelease { get; }
        /// <summary>
        ///서버에서 가져온 캐릭터 정보를 사용할 지 여부.
        /// </summary>
        bool UseSaveGameCharacterInfo { get; }
        /// <summary>
        /// 라우렌시아 게임에서 Hard Evo 모드 제공 여부.
        /// </summary>
        bool UseHDEvoMode { get; }
        /// <summary>
        /// 게임 보여줄 여부.
        /// </summary>
        bool IsEnable { get; }
        /// <summary>
        /// 게임 정보 보여줄 수 있는 권한에 대한 Roles.
        /// </summary>
        Formula.Data.Models.MyRoles[] AccessRoles { get; }
    }
}
