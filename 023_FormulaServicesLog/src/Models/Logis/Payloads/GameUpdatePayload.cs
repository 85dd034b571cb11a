/*
 * Builds log records for game install, update, recovery, uninstall and related reservation and
 * version checks. Each public factory maps an event to a LogisLogKeys value. Most delegate to one
 * of three private builders, InstallGame, CreateUpdateAndRecoveryGame and UninstallGame, which
 * copy a fixed set of GameUpdateParams fields. The others take plain arguments and use the
 * key-only constructor. Disk, network and duration inputs are stored as strings through ToString.
 * Where that call is null-conditional, a missing input becomes null instead of text. Properties
 * are read-only outside the class except LogTrackers, which has a public setter.
 */
using Formula.Core.Types;
using Formula.Services.Log.Models.Logis;
using Formula.Services.Log.Models.Logis.Params;

namespace Formula.Services.Log.Models.Logis.Payloads
{
    /// <summary>
    /// Which properties hold data depends on the builder or factory that made the instance; the
    /// rest keep their defaults.
    /// </summary>
    public class GameUpdatePayload : PayloadBase<GameUpdateParams>
    {
        #region Constructor

        public GameUpdatePayload(LogisLogKeys key) : base(key)
        {
        }

        /// <summary>
        /// Receives the factory's own by-value parameter by ref, not the caller's variable.
        /// </summary>
        public GameUpdatePayload(LogisLogKeys key, ref GameUpdateParams param) : base(key, ref param)
        {
        }

        #endregion

        #region Common

        /// <summary>
        /// The string-typed disk, network and duration properties here are text produced by the
        /// builders' ToString calls, not the original typed values.
        /// </summary>
        public string GameId { get; private set; }
        public int TinyUpdateMode { get; private set; }
        public int UpdateMode { get; private set; }
        public bool ReInstall { get; private set; }
        public string NetworkConnectedSpeed { get; private set; }
        public string NetworkConnectedType { get; private set; }
        public string UpdateRequestType { get; private set; }
        public string AppGroupCode { get; private set; }
        public string DiskDriveBusType { get; private set; }
        public string DiskDriveMediaType { get; private set; }
        public string TotalDurationTime { get; private set; }
        public string ErrorCode { get; private set; }

        #endregion

        #region 피키온 검증 결과

        /// <summary>
        /// CreateUpdateAndRecoveryGame fills the transfer statistics and global versions.
        /// RequiredVersion and CurrentVersion come only from RequiredUpdateGuidance, and
        /// GameInstallPath and GameIds only from ReservedInstallationPath.
        /// </summary>
        public string UpdateServerAddress { get; private set; }
        public int LocalGlobalVersion { get; private set; }
        public int UpdateGlobalVersion { get; private set; }
        public double PeakDownloadDeltaBytes { get; private set; }
        public double TotalSpeed { get; private set; }
        public double DownloadSpeed { get; private set; }
        /// <summary>
        /// Unsigned 64-bit counters, so file counts and byte totals are never negative and are not
        /// capped at the int range.
        /// </summary>
        public ulong TotalFileCount { get; private set; }
        public ulong TotalDownloadBytes { get; private set; }
        public ulong TotalFileMergedBytes { get; private set; }
        public double DownloadDurationTime { get; private set; }
        public string RequiredVersion { get; private set; }
        public string CurrentVersion { get; private set; }
        public string GameInstallPath { get; private set; }
        public string GameIds { get; private set; }

        #endregion

        #region InstallGameStarted

        /// <summary>
        /// All four install factories pass their key to InstallGame and differ in nothing else.
        /// </summary>
        public static GameUpdatePayload InstallGameStarted(GameUpdateParams param)
        {
            return InstallGame(LogisLogKeys.InstallGameStarted, param);
        }

        #endregion

        #region InstallGameStopped

        public static GameUpdatePayload InstallGameStopped(GameUpdateParams param)
        {
            return InstallGame(LogisLogKeys.InstallGameStopped, param);
        }

        #endregion

        #region InstallGameCompleted

        public static GameUpdatePayload InstallGameCompleted(GameUpdateParams param)
        {
            return InstallGame(LogisLogKeys.InstallGameCompleted, param);
        }

        #endregion

        #region InstallGameFailed

        public static GameUpdatePayload InstallGameFailed(GameUpdateParams param)
        {
            return InstallGame(LogisLogKeys.InstallGameFailed, param);
        }

        #endregion

        #region LevelUpdateGame

        /// <summary>
        /// Uses the same builder as the update and recovery events, so it carries the full transfer
        /// statistics.
        /// </summary>
        public static GameUpdatePayload LevelUpdateGameCompleted(GameUpdateParams param)
        {
            return CreateUpdateAndRecoveryGame(LogisLogKeys.LevelUpdateGameCompleted, param);
        }

        #endregion

        #region UpdateGame

        public static GameUpdatePayload UpdateGameStarted(GameUpdateParams param)
        {
            return CreateUpdateAndRecoveryGame(LogisLogKeys.UpdateGameStarted, param);
        }

        public static GameUpdatePayload UpdateGameCompleted(GameUpdateParams param)
        {
            return CreateUpdateAndRecoveryGame(LogisLogKeys.UpdateGameCompleted, param);
        }

        public static GameUpdatePayload UpdateGameStopped(GameUpdateParams param)
        {
            return CreateUpdateAndRecoveryGame(LogisLogKeys.UpdateGameStopped, param);
        }

        /// <summary>
        /// Unlike the other update events, it skips the shared builder and records only GameId and
        /// AppGroupCode.
        /// </summary>
        public static GameUpdatePayload UpdateGamePaused(GameUpdateParams param)
        {
            return new GameUpdatePayload(LogisLogKeys.UpdateGamePaused, ref param)
            {
                GameId       = param.GameId,
                AppGroupCode = param.AppGroupCode
            };
        }

        public static GameUpdatePayload UpdateGameErrorOccurred(GameUpdateParams param)
        {
            return CreateUpdateAndRecoveryGame(LogisLogKeys.UpdateGameErrorOccurred, param);
        }

        #endregion

        #region RecoveryGame

        public static GameUpdatePayload RecoveryGameStarted(GameUpdateParams param)
        {
            return CreateUpdateAndRecoveryGame(LogisLogKeys.RecoveryGameStarted, param);
        }

        public static GameUpdatePayload RecoveryGameStopped(GameUpdateParams param)
        {
            return CreateUpdateAndRecoveryGame(LogisLogKeys.RecoveryGameStopped, param);
        }

        public static GameUpdatePayload RecoveryGameCompleted(GameUpdateParams param)
        {
            return CreateUpdateAndRecoveryGame(LogisLogKeys.RecoveryGameCompleted, param);
        }

        #endregion

        #region 업데이트 버전 검증 로그

        /// <summary>
        /// Stores both version strings as given, without comparing or parsing them.
        /// </summary>
        public static GameUpdatePayload RequiredUpdateGuidance(string requiredVersion, string currentVersion)
        {
            return new GameUpdatePayload(LogisLogKeys.RequiredUpdateGuidance)
            {
                RequiredVersion = requiredVersion,
                CurrentVersion = currentVersion
            };
        }
        #endregion

        #region ReservedInstallationCompleted
        public static GameUpdatePayload ReservedInstallationCompleted(string appGroupCode, string gameId)
        {
            return new GameUpdatePayload(LogisLogKeys.ReservedInstallationCompleted)
            {
                AppGroupCode = appGroupCode,
                GameId = gameId
            };
        }
        #endregion

        #region ReservedInstallationPath
        /// <summary>
        /// The disk types arrive here as strings and are stored directly, while the builders
        /// convert typed values with ToString.
        /// </summary>
        public static GameUpdatePayload ReservedInstallationPath(
            string gameInstallPath, string gameIds, string diskDriveMediaType, string diskDriveBusType)
        {
            return new GameUpdatePayload(LogisLogKeys.ReservedInstallationPath)
            {
                GameInstallPath = gameInstallPath,
                GameIds = gameIds,
                DiskDriveMediaType = diskDriveMediaType,
                DiskDriveBusType = diskDriveBusType,
            };
        }
        #endregion

        #region ResumeGameStarted
        /// <summary>
        /// Takes plain identifiers, so no GameUpdateParams is involved and only these two fields
        /// plus the key are set.
        /// </summary>
        public static GameUpdatePayload ResumeGameStarted(string gameId, string appGroupCode)
        {
            return new GameUpdatePayload(LogisLogKeys.ResumeGameStarted)
            {
                GameId = gameId,
                AppGroupCode = appGroupCode
            };
        }
        #endregion

        // 피키온 검증 결과
        public string LogTrackers { get; set; }

        #region UninstallGame

        public static GameUpdatePayload UninstallGameStarted(GameUpdateParams param)
        {
            return UninstallGame(LogisLogKeys.UninstallGameStarted, param);
        }

        public static GameUpdatePayload UninstallGameCompleted(GameUpdateParams param)
        {
            return UninstallGame(LogisLogKeys.UninstallGameCompleted, param);
        }

        public static GameUpdatePayload UninstallGameFailed(GameUpdateParams param)
        {
            return UninstallGame(LogisLogKeys.UninstallGameFailed, param);
        }

        /// <summary>
        /// Copies just three fields; ReInstall is the only one beyond the identifiers, and no
        /// transfer or disk data is recorded.
        /// </summary>
        private static GameUpdatePayload UninstallGame(LogisLogKeys key, GameUpdateParams param)
        {
            return new GameUpdatePayload(key, ref param)
            {
                GameId = param.GameId,
                AppGroupCode = param.AppGroupCode,
                ReInstall = param.ReInstall
            };
        }

        /// <summary>
        /// Records environment and outcome but no transfer statistics or versions. A null
        /// DiskDriveBusType, for example, leaves the property null through ?.ToString(), whereas
        /// TotalDurationTime is always converted with a plain ToString call.
        /// </summary>
        private static GameUpdatePayload InstallGame(LogisLogKeys key, GameUpdateParams param)
        {
            return new GameUpdatePayload(key, ref param)
            {
                UpdateMode = param.UpdateMode,
                ReInstall = param.ReInstall,
                GameId = param.GameId,
                AppGroupCode = param.AppGroupCode,
                DiskDriveBusType = param.DiskDriveBusType?.ToString(),
                DiskDriveMediaType = param.DiskDriveMediaType?.ToString(),
                NetworkConnectedType = param.NetworkConnectedType?.ToString(),
                NetworkConnectedSpeed = param.NetworkConnectedSpeed?.ToString(),
                TotalDurationTime = param.TotalDurationTime.ToString(),
                UpdateRequestType = param.UpdateRequestType,
                ErrorCode = param.ErrorCode
            };
        }

        /// <summary>
        /// The widest builder: besides the install fields it adds TinyUpdateMode, file and byte
        /// counts, both global versions, the server address, LogTrackers and the speed and duration
        /// figures. The numeric statistics are copied unchanged, and only the disk, network and
        /// total duration values become strings.
        /// </summary>
        private static GameUpdatePayload CreateUpdateAndRecoveryGame(LogisLogKeys key, GameUpdateParams param)
        {
            return new GameUpdatePayload(key, ref param)
            {
                TinyUpdateMode = param.TinyUpdateMode,
                GameId = param.GameId,
                TotalFileCount = param.TotalFileCount,
                TotalFileMergedBytes = param.TotalFileMergedBytes,
                AppGroupCode = param.AppGroupCode,
                UpdateGlobalVersion = param.UpdateGlobalVersion,
                LocalGlobalVersion = param.LocalGlobalVersion,
                ReInstall = param.ReInstall,
                TotalDownloadBytes = param.TotalDownloadBytes,
                DiskDriveBusType = param.DiskDriveBusType?.ToString(),
                DiskDriveMediaType = param.DiskDriveMediaType?.ToString(),
                NetworkConnectedSpeed = param.NetworkConnectedSpeed.ToString(),
                NetworkConnectedType = param.NetworkConnectedType?.ToString(),
                UpdateServerAddress = param.UpdateServerAddress,
                UpdateRequestType = param.UpdateRequestType,
                LogTrackers = param.LogTrackers,
                DownloadDurationTime = param.DownloadDurationTime,
                DownloadSpeed = param.DownloadSpeed,
                TotalDurationTime = param.TotalDurationTime.ToString(),
                PeakDownloadDeltaBytes = param.PeakDownloadDeltaBytes,
                TotalSpeed = param.TotalSpeed,
                UpdateMode = param.UpdateMode,
                ErrorCode = param.ErrorCode
            };
        }

        #endregion
    }
}
