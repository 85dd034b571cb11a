using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace Formula.Data.GameServices
{
    /// <summary>
    /// 런처가 지원하는 경기 상태.
    /// Error는 런처에서 사용하는 추가 상태이다. 다른 경기 상태 내부에 세분화된 타입.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum GameServiceStatus
    {
        /// <summary>
        /// Prepare is the first member, so default(GameServiceStatus) is Prepare, not None. Values
        /// are implicit, so inserting a member anywhere above shifts the number of every later
        /// member.
        /// </summary>
        Prepare,                    // 설치 가능 여부 판단 중
        Purchasable,                // 구매 필요
        Installable,                // 설치 가능
        Downloading,                // 다운로드 중
        Installing,                 // 설치 중
        Updatable,                  // 업데이트 필요
        Updating,                   // 업데이트 중
        InstallPaused,              // 일시 멈춤(설치)
        UpdatePaused,               // 일시 멈춤(업데이트)
        Playable,                   // 게임 시작 가능
        Playing,                    // 게임 중
        Maintenance,                // 점검 중
        PreInstallationActivate,    // 사전설치 활성화
        PreInstallationDeactivate,  // 사전설치 비활성화
        CheckFiles,                 // 파일체크 중
        PreInstallable,             // 사전설치 가능
        PreRequirementInstalling,   // 사전요구사항 설치 중
        /// <summary>
        /// None is 17, in the middle of the list, so it is neither zero nor the default value.
        /// </summary>
        None,
        Pausing,                    // 일시 정지 요청
        Canceling,                  // 취소 요청
        Pending,                    // 대기 중
        Postponing,                 // 연기 중
        Preparing,                  // 준비 중
        Unplayable,                 // 설치 완료 인데 실행 조건 미달성한 경우

        // 만일 무결성 검사와 기본 파일 복구 기능이 동작 중이라면 이 상태를 반환한다.
        RecoveringFiles,
        Unupdatable,                // 설치 완료 인데 업데이트 조건 미달성한 경우
        UnableInstall,              // 설치 불가능
        UnablePreInstall,           // 사전 설치 불가능
        Exiting,                    // 종료 중
        CheckingQueue,              // 대기열 여부 확인 중
        Uninstalling,               // 설치 해제 중
        UninstallRequired,          // 설치 해제 필요
        CheckingUninstall,          // 설치 해제 관련 점검 중
        LevelUpdating,              // 게임 레벨 업데이트 중
        PlayableLevelUpdating,      // 게임 시작 가능 상태지만, 게임 레벨 업데이트 중
        MaintenanceLevelUpdating,   // 점검 중 이면서 게임 레벨 업데이트 중
        PlayingLevelUpdating,       // 게임 중이면서, 게임 레벨 업데이트 중
        ExitingLevelUpdating,       // 종료 중이면서, 게임 레벨 업데이트 중
        UnplayableLevelUpdating,    // 실행 불가지만, 게임 레벨 업데이트 중
        PreRequirementInstallingLevelUpdating,  // 사전 요구사항 설치 중이면서, 게임 레벨 업데이트 중

        /// <summary>
        /// 가장 자주 발생하는 오류인 유틸 재생성 관련.
        /// </summary>
        ErrorWithPlaying,

        // States the installers and agents report.
        Available,
        Checking,
        Distributing,
        DownloadFailed,
        GameRemoved,
        Install,
        InstallError,
        InstallFailed,
        InstallableDateBlock,
        InstallationCanceled,
        InstallationPaused,
        InstallationPreparing,
        InstallingFromExternal,
        InstallingFromExternalMaster,
        InstallingFromExternalSlave,
        IsNotInstalled,
        LaunchPreparing,
        LaunchingAfterUpdate,
        NeedReinstall,
        NeedUpdate,
        PatchFailed,
        PatchSkip,
        Patching,
        PendingRevertDataPatch,
        PreDifferenceDownload,
        PreparingUninstall,
        ReadyToInstall,
        ReinstallPreparing,
        ReinstallReady,
        RemoveCanceled,
        RemoveFailed,
        RemoveSkip,
        Removing,
        RemovingForUninstall,
        RevertDataPatchCanceled,
        RevertDataPatchFailed,
        RevertDataPatchSkip,
        RevertDataPatched,
        RevertDataPatching,
        TryToPlay,
        Unavailable,
        UpdateConfirmed,
        UpdateStarted,

        /// <summary>
        /// Pinned to 99 so Error keeps its number as members are added above. ErrorWithPlaying is
        /// 40, and implicit values must stay below 99, or two members would silently share a value.
        /// </summary>
        Error = 99
    }
}
