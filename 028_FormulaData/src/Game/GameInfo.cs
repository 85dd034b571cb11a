using Formula.Core.Extensions;
using Formula.Core.Types;
using Formula.Services.Log.Models;
using System;
using System.Text;

namespace Formula.Data.Game
{
    /// <summary>
    /// One build in a group. Most members read through to GameCommonInfo and keep no state of their
    /// own.
    /// </summary>
    public sealed class GameInfo : IGameInfo
    {
        /// <summary>
        /// 게임 그룹 정보.
        /// </summary>
        public GameGroupInfo GameGroupInfo { get; set; }

        #region Group Property
        /// <summary>
        /// Group Id for GameInfo
        /// </summary>
        public GroupId GroupId => GameGroupInfo.GroupId;
        #endregion
        /// <summary>
        /// Build Id for GameInfo
        /// </summary>
        public BuildId BuildId { get; }
        /// <summary>
        /// 게임의 공통 정보. 즉 Live, Dev처럼 공통.
        /// <remarks>
        /// 프라퍼티 
        /// <see cref="ServiceAppId"/>
        /// <see cref="ChannelName"/>
        /// <see cref="ChannelType"/>      
        /// <see cref="UpdateInfo"/> 
        /// <see cref="MaintenanceInfo"/>
        /// <see cref="AgeRatingInfo"/>  
        /// <see cref="UpdateInfo"/> 
        /// <see cref="TitleInfo"/>
        /// <see cref="SupportsPurpleGameBar"/>
        /// <see cref="SupportsPurpleOn"/>
        /// <see cref="LanguageInfo"/>
        /// <see cref="TestRoles"/>
        /// <see cref="CanManageMultiplayAccountsInBulk"/>
        /// <see cref="MultiplayMaxCount"/>
        /// <see cref="ExitingDelay"/> 
        /// <see cref="ValidFilesRoles"/>
        /// <see cref="CharacterUris"/>
        /// <see cref="InstallInfo"/>
        /// <see cref="UseBenchmark"/>
        /// <see cref="ShowNewBenchmark"/>
        /// <see cref="CloudInfo"/>
        /// <see cref="BillingInfo"/>  
        /// <see cref="AppId"/>
        ///  <see cref="AppGroupCode"/>   
        ///  <see cref="UseController"/>
        ///  <see cref="ShowNewGameBuild"/>
        ///  <see cref="MinimumRequiredWindowsVersion"/>
        ///  <see cref="AppsFlyerInfo"/>
        ///  <see cref="BanCodes"/>
        ///  <see cref="NotiGameImage"/>
        ///  <see cref="MultiGameImage"/>  
        ///  <see cref="IsInstalled"/>   
        ///  <see cref="ClientInfo"/>
        ///  <see cref="PolicyValidator"/>
        ///  <see cref="IsInitialized"/>
        /// </remarks>
        /// </summary>
        public GameCommonInfo GameCommonInfo { get; }
        /// <summary>
        /// 서비스 AppId
        /// </summary>
        public string ServiceAppId => GameCommonInfo.ServiceAppId;
        /// <summary>
        /// Channel Name(Live, Dev).
        /// </summary>
        public string ChannelName => GameCommonInfo.ChannelName;
        /// <summary>
        /// Channel Type.
        /// </summary>
        public GameChannelType ChannelType => GameCommonInfo.ChannelType;
        /// <summary>
        /// 업데이트 정보. 
        /// </summary>
        public UpdateInfo UpdateInfo => GameCommonInfo.UpdateInfo;
        /// <summary>
        /// 점검 정보.
        /// </summary>
        public MaintenanceInfo MaintenanceInfo => GameCommonInfo.MaintenanceInfo;
        /// <summary>
        /// 연령 등급 정보.
        /// </summary>
        public AgeRatingInfo AgeRatingInfo => GameCommonInfo.AgeRatingInfo;
        /// <summary>
        /// 타이틀 정보.
        /// </summary>
        public TitleInfo TitleInfo => GameCommonInfo.TitleInfo;
        /// <summary>
        /// Purple Game Bar 지원 여부.
        /// </summary>
        public bool SupportsPurpleGameBar => GameCommonInfo.SupportsPurpleGameBar;
        /// <summary>
        /// Purple On 지원 여부.
        /// <para><see cref="GameGroupInfo.SupportsPurpleOn"/></para>
        /// </summary>
        public bool SupportsPurpleOn => GameCommonInfo.SupportsPurpleOn;
        /// <summary>
        /// 언어 정보.
        /// </summary>
        public LanguageInfo LanguageInfo => GameCommonInfo.LanguageInfo;
        /// <summary>
        /// 테스트 할 수 있는 계정의 역할을 나타냄.
        /// </summary>
        /// <seealso cref="Formula.Core.Types.Roles"/>
        public Formula.Data.Models.MyRoles[] TestRoles => GameCommonInfo.TestRoles;
        /// <summary>
        /// 멀티플레이 계정 일괄 관리 여부. 
        /// </summary>
        public bool CanManageMultiplayAccountsInBulk => GameCommonInfo.CanManageMultiplayAccountsInBulk;
        /// <summary>
        /// 멀티 최대 실행 가능한 수.
        /// </summary>
        public int MultiplayMaxCount => GameCommonInfo.MultiplayMaxCount;
        /// <summary>
        /// 게임 종료 지연 시간.
        /// </summary>
        public int ExitingDelay => GameCommonInfo.ExitingDelay;
        /// <summary>
        /// 실행이 가능한 계정의 역할을 나타내는.
        /// </summary>
        /// <seealso cref="Formula.Core.Types.Roles"/>
        public Formula.Data.Models.MyRoles[] ValidFilesRoles => GameCommonInfo.ValidFilesRoles;
        /// <summary>
        /// 게임 팔레트.
        /// </summary>
        public string[] CharacterUris => GameCommonInfo.CharacterUris;
        /// <summary>
        /// 설치 정보.
        /// </summary>
        public InstallInfo InstallInfo => GameCommonInfo.InstallInfo;
        /// <summary>
        /// 벤치마크 실행 여부.
        /// </summary>
        public bool UseBenchmark => GameCommonInfo.UseBenchmark;
        /// <summary>
        /// 새 벤치마크 보여줄 지 여부를 나타냄, UI상 "New"라는 텍스트를 붙임.
        /// </summary>
        public bool ShowNewBenchmark => GameCommonInfo.ShowNewBenchmark;
        /// <summary>
        /// Cloud 정보.
        /// </summary>
        public CloudInfo CloudInfo => GameCommonInfo.CloudInfo;
        /// <summary>
        /// Billing 정보.
        /// </summary>
        public BillingInfo BillingInfo => GameCommonInfo.BillingInfo;
        /// <summary>
        /// 게임 AppId.
        /// </summary>
        public string AppId => GameCommonInfo.AppId;
        /// <summary>
        /// 게임의 AppGroupCode.
        /// </summary>
        public string AppGroupCode => GameCommonInfo.AppGroupCode;
        /// <summary>
        /// 컨트롤러 지원 여부. 현재는 실행 전용으로만 쓰임.
        /// </summary>
        public bool UseController => GameCommonInfo.UseController;
        /// <summary>
        /// New 게임 빋드 여부를 나타냄.
        /// </summary>
        public bool ShowNewGameBuild => GameCommonInfo.ShowNewGameBuild;
        /// <summary>
        /// 최소 필요한 윈도우즈 버전.
        /// </summary>
        public WindowsVersion? MinimumRequiredWindowsVersion => GameCommonInfo.MinimumRequiredWindowsVersion;
        public AppsFlyerInfo AppsFlyerInfo => GameCommonInfo.AppsFlyerInfo;
        /// <summary>
        /// 게임에서 연령 등급 문제로 제한하는 연령대를 배열로 관리.
        /// </summary>
        public int[] BanCodes => GameCommonInfo.BanCodes;
        /// <summary>
        /// 알림 팝업 게임 이미지 URl.
        /// </summary>
        public string NotiGameImage => GameCommonInfo.NotiGameImage;
        /// <summary>
        /// 멀티 창의 게임 이미지 URL.
        /// </summary>
        public string MultiGameImage => GameCommonInfo.MultiGameImage;
        /// <summary>
        /// 설치 완료 여부.
        /// </summary>
        public bool IsInstalled
        {
            // Writes go to the shared common info, so every GameInfo sharing it sees the change.
            get => GameCommonInfo.IsInstalled;
            set => GameCommonInfo.IsInstalled = value;
        }
        /// <summary>
        /// 게임 바이너리 정보.
        /// </summary>
        public ClientInfo ClientInfo => GameCommonInfo.ClientInfo;
        /// <summary>
        /// Policy 검증기 타입 목록.
        /// </summary>
        public Type[] PolicyValidator => GameCommonInfo.PolicyValidator;
        /// <summary>
        /// 게임의 Live, Dev Initialize 여부. 
        /// </summary>
        public bool IsInitialized
        {
            // Group readiness reads this flag for each enabled build.
            get => GameCommonInfo.IsInitialized;
            set => GameCommonInfo.IsInitialized = value;
        }
        /// <summary>
        /// 게임의 End of Service 여부.
        /// </summary>
        public bool EndOfService => GameCommonInfo.EndOfService;
        /// <summary>
        /// Release Game(Dev) 여부.
        /// </summary>
        public bool IsRelease => GameCommonInfo.IsRelease;
        /// <summary>
        ///서버에서 가져온 캐릭터 정보를 사용할 지 여부.
        /// </summary>
        public bool UseSaveGameCharacterInfo => GameCommonInfo.UseSaveGameCharacterInfo;
        /// <summary>
        /// 라우렌시아 게임에서 Hard Evo 모드 제공 여부.
        /// </summary>
        public bool UseHDEvoMode => GameCommonInfo.UseHDEvoMode;
        /// <summary>
        /// 게임 보여줄 여부.
        /// </summary>
        public bool IsEnable
        {
            // Turning this off removes the build from its group's GameInfos at once.
            get => GameCommonInfo.IsEnable;
            set => GameCommonInfo.IsEnable = value;
        }
        /// <summary>
        /// 게임 정보 보여줄 수 있는 권한에 대한 Roles.
        /// </summary>
        public Formula.Data.Models.MyRoles[] AccessRoles => GameCommonInfo.AccessRoles;

        /// <summary>
        /// Class Initialize
        /// </summary>
        public GameInfo(GameGroupInfo gameGroupInfo, BuildId buildId, GameCommonInfo gameCommonInfo)
        {
            // Group and build id are required. Common info has no null check, yet every forwarded
            // member reads through it.
            GameGroupInfo = gameGroupInfo ?? throw new ArgumentNullException(nameof(gameGroupInfo));
            BuildId = buildId ?? throw new ArgumentNullException(nameof(buildId));
            // If this is null, every forwarded member throws.
            GameCommonInfo = gameCommonInfo;
        }

        /// <summary>
        /// One-line summary of group, build, update id and app group code for logs.
        /// </summary>
        public override string ToString()
        {
            return new StringBuilder()
                .AppendBackWhiteSpace($"GroupId: {GroupId?.Value},")
                .AppendBackWhiteSpace($"BuildId: {BuildId?.Value},")
                .AppendBackWhiteSpace($"UpdateServerGameId: {UpdateInfo?.UpdateServerGameId},")
                .AppendBackWhiteSpace($"AppGroupCode: {AppGroupCode}")
                .ToString();
        }
    }
}
