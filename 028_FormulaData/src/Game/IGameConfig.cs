using System.Collections.Generic;
using Formula.Data.Models;
using Formula.Domain;
using GameRegion = Formula.Data.Models.GameRegion;

namespace Formula.Data.Game
{
    /// <summary>
    /// Per-game launcher settings, extending ISoltaLorSetting. Every member is read-only except
    /// AssetDirectory and ImageFeature, which holders of the config can reassign.
    /// </summary>
    public interface IGameConfig : ISoltaLorSetting
    {
        /// <summary>
        /// MaintenanceAppConfig에서 사용하는 ConfigType.
        /// </summary>
        MaintenanceAppConfigType AppConfigType { get; }

        /// <summary>
        /// MaintenanceAppConfig에서 사용하는 Version. 괄호 가 사용되지 않아야 한다.
        /// </summary>
        string AppConfigVersion { get; }

        /// <summary>
        /// 해당 런처가 관리하는 게임의 고유한 아이디. 
        /// </summary>
        GamePods GamePod { get; }

        /// <summary>
        /// 웹표준화 게임의 설치 방법.
        /// </summary>
        GameInstallerType GameInstallerType { get; }

        /// <summary>
        /// 다운로드 경로.
        /// </summary>
        string DownloadFolder { get; }

        /// <summary>
        /// 게임 사용연령제
        /// </summary>
        GameRatingSystem GameRatingSystem { get; }

        /// <summary>
        /// 게임 이용 가능 연령.
        /// </summary>
        int GameRatingAge { get; }

        /// <summary>
        /// 게임 이용계약 상 표시되어야 하는 연령들. 일반적으로 본 정책 중에서 권장연령 표시를 하고 싶을 때 사용한다.
        /// </summary>
        int[] GameDisplayRatingAges { get; }

        /// <summary>
        /// 런처에 사용되는 이미지 등의 asset 등의 다운로드할 위치. 
        /// </summary>
        string AppUri { get; }
        
        /// <summary>
        /// 런처의 타이틀에 사용될 텍스트.
        /// </summary>
        string GamePodTitle { get; }

        /// <summary>
        /// 최초 계약서에 쓰이는 텍스트.
        /// </summary>
        string BuildTitle { get; }

        /// <summary>
        /// 런처의 타이틀 서버 이름에 사용될 문구.
        /// </summary>
        string ServerTitle { get; }

        DetailBinaryType GameBinaryType { get; }

        /// <summary>
        /// 등급에 대한 목표 빌드. 12, 15, 18 등을 설정할 수 있다.
        /// </summary>
        GameBuildType GameBuildType { get; }

        /// <summary>
        /// 퍼플온 지원 여부.
        /// </summary>
        bool SupportsPurpleOn { get; }

        /// <summary>
        /// 설치 시 자동으로 게임폴더를 로컬에 등록해야 하는지 여부.
        /// </summary>
        bool RequireRegistryMigration { get; }

        /// <summary>
        /// 설치 시 변경되는 언어팩의 기본 값.
        /// </summary>
        AppLanguage DefaultTextLanguage { get; }

        /// <summary>
        /// 런처 설치 시 변경되는 음성팩의 기본 값.
        /// </summary>
        AppLanguage DefaultVoiceLanguage { get; }

        /// <summary>
        /// 텍스트 언어.
        /// </summary>
        IEnumerable<AppLanguage> TextLanguages { get; }

        /// <summary>
        /// 음성 언어.
        /// </summary>
        IEnumerable<AppLanguage> VoiceLanguages { get; }

        /// <summary>
        /// 음성과 텍스트가 하나의 파일로 제공되는지.
        /// </summary>
        bool SupportsIntegratedGameLanguages { get; }

        /// <summary>
        /// 해당 게임에서 사용될 URI 리스트.
        /// </summary>
        GameConfigUris GameConfigUris { get; }

        /// <summary>
        /// 랭귀지 팩을 지원해야 하는지.
        /// </summary>
        bool SupportsLanguagePak { get; }

        MyRoles[] TestRoles { get; }

        /// <summary>
        /// 게임 언어팩을 지원해야 하는 국가. 국가 정책이 아니면 빈 배열로 설정한다.
        /// </summary>
        Locale[] SupportsLanguagePakCountries { get; }

        /// <summary>
        /// 멀티 플레이 버튼 출력 여부.
        /// </summary>
        bool ShowMultiplayButton { get; }

        /// <summary>
        /// 멀티 플레이 시 동시에 실행 가능한 클라이언트 수.
        /// </summary>
        int MultiplayMaxCount { get; }

        /// <summary>
        /// 종료 후 게임이 정상적으로 종료되기까지 소요되는 시간.
        /// </summary>
        int ExitingDelay { get; }

        GamePolicyType GamePolicyType { get; }

        /// <summary>
        /// 게임 배급사
        /// </summary>
        PublisherType PublisherType { get; }

        /// <summary>
        /// 게임 개발사
        /// </summary>
        ManufacturerType ManufacturerType { get; }

        /// <summary>
        /// 강제로 업데이트를 실행시킬 컨트롤 주체.
        /// </summary>
        UpdateAgentType UpdateAgentType { get; }

        /// <summary>
        /// 게임 실행 전 필요한 패키지 리스트.
        /// </summary>
        PackageRequirement[] PackageRequirements { get; }

        bool UpdateLargeCapacity { get; }

        /// <summary>
        /// 게임이 지원해야 하는 지역.
        /// </summary>
        GameGlobalBuildScope GameGlobalBuildScope { get; }

        /// <summary>
        /// 메뉴에 표시하기 위한 옵션
        /// </summary>
        bool IsVisible { get; }

        /// <summary>
        /// 점검 본문 외부 링크(매크로만 포함)에 대한 접근 권한
        /// </summary>
        MyRoles[] MaintenanceRoles { get; }

        /// <summary>
        /// 정품 파일 확인하기 외부 링크에 대한 접근 권한
        /// </summary>
        MyRoles[] ValidFilesRoles { get; }

        /// <summary>
        /// 게임 사이트 외부 링크에 대한 접근 권한
        /// </summary>
        MyRoles[] AccessRoles { get; }

        /// <summary>
        /// This is the only member typed as IList. The type exposes Add and Remove, so holders of
        /// the config can change its contents unless the implementation returns a read-only list.
        /// </summary>
        IList<string> CharacterUris { get; }
                
        /// <summary>
        /// 로컬 데이터베이스에 등록되는 프로그램 이름.
        /// </summary>
        string ProgramName { get; }

        /// <summary>
        /// 점검 시간 설정 비활성화 여부.
        /// </summary>
        bool DisableMaintenanceTime { get; }

        /// <summary>
        /// 실행 파일 별 arg 처리
        /// </summary>
        bool UseGameExecutionInfo { get; }

        /// <summary>
        /// 마지막 상태 메시지를 활용하는지 여부
        /// </summary>
        bool SupportsLastPresence { get; }

        /// <summary>
        /// 플레이할 수 있는 Play계정 타입.
        /// </summary>
        AccountMarketType PlayableAccountMarketType { get; }

        /// <summary>
        /// 게임에 전달해야 하는 Credential Code.
        /// </summary>
        string PlayableUserCredentialCode { get; }

        /// <summary>
        /// Age validation and the age mode passed to the game are two separate AgeApplyMode
        /// settings. Setting one does not set the other.
        /// </summary>
        AgeApplyMode AgeValidationMode { get; }
        AgeApplyMode GamePassingArgumentAgeMode { get; }

        string LicenseFileName { get; }
        IEnumerable<GameRegion> GameRegions { get; }

        /// <summary>
        /// 게임 제거 시 설정.
        /// </summary>
        GameUninstallConfig GameUninstallConfig { get; }
        GameSettingConfig GameSettingConfig { get; }
        long ReleaseDate { get; }
        Billing Billing { get; }
        string LobbyUri { get; }
        EulaType EulaType { get; }

        /// <summary>
        /// AppIds has the same type as AppGroupCodes, so swapping the two compiles without error.
        /// Keep ids and group codes apart.
        /// </summary>
        NpAppInfos AppIds { get; }

        NpAppInfos AppGroupCodes { get; }

        /// <summary>
        /// 점검 시간 이전에 푸시가 출력되도록 하기 위한 설정.
        /// </summary>
        bool UseMaintenancePushSetting { get; }

        /// <summary>
        /// 서브 폴더가 존재하는 게임폴더를 등록할 수 있습니다.
        /// </summary>
        SpecialFolderPath PackageGameSaveFolderPath { get; }
        bool UseController { get; }
        bool IsDisplayableBackgroundImage { get; }
        bool ShowNewGameBuild { get; }
        /// <summary>
        /// This contract does not define matching for null, empty or differently cased input. Each
        /// implementation decides that.
        /// </summary>
        bool HasAppId(string appId);
        bool HasAppGroupCode(string appGroupCode);

        /// <summary>
        /// SDK 클라이언트에 있는 asset의 호출경로가 다르는 버그가 있음.
        /// 게임사 측에서 경로 변경이 일정 시간 걸려서 기존에 잘못된 파일에 다운로드 하던 방식으로 사용하고
        /// 해당 이슈를 해결한 시점에 BSS에 한해서 Assets 폴더에 다운로드 되도록 변경
        /// </summary>
        string AssetDirectory { get; set; }

        /// <summary>
        /// 게임의 개별 Feature 기능을 사용하기 위해 정의
        /// </summary>
        string ImageFeature { get; set; }
    }
}
