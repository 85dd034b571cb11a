/*
 * Builds game-event log records, one factory method per event. Each public static factory picks a
 * LogisLogKeys value and creates the payload through one of two base constructors. It then fills
 * only the properties that matter for that event in an object initializer. Factories that receive
 * a GameParams pass it by ref to the base constructor, and those taking plain arguments use the
 * key-only constructor. Every property setter is private, so only the factories and
 * SetLanleDorAgentParams can assign values, and any property a factory skips keeps its default of
 * null, 0 or false. The four process factories share CreateGameProcessPayload and are paired with
 * a later SetLanleDorAgentParams call.
 */
using System;
using Formula.Services.Log.Models.Logis;
using Formula.Services.Log.Models.Logis.Params;

namespace Formula.Services.Log.Models.Logis.Payloads
{
    /// <summary>
    /// One payload type carries the fields of many event kinds, and which properties hold data
    /// depends on the key the instance was built with. A consumer should treat any property outside
    /// its event's factory as unset.
    /// </summary>
    public class GamePayload : PayloadBase<GameParams>
    {
        #region Constructor

        /// <summary>
        /// Used by the factories that take individual arguments instead of a GameParams; everything
        /// beyond the key comes from the caller's object initializer.
        /// </summary>
        public GamePayload(LogisLogKeys key) : base(key)
        {
        }

        /// <summary>
        /// The factories hand their own by-value param parameter to this ref, so the ref points at
        /// that parameter and never at the variable in the code that called the factory.
        /// </summary>
        public GamePayload(LogisLogKeys key, ref GameParams param) : base(key, ref param)
        {
        }

        #endregion

        #region Common

        /// <summary>
        /// These common properties are shared across events, but each factory assigns only its own
        /// subset; UserId, for example, is set only by AddSubUser and RemoveSubUser.
        /// </summary>
        public string GameId { get; private set; }
        public int PlayCount { get; private set; }
        public string ActionUserId { get; private set; }
        public string UserId { get; private set; }
        public string UserCountryCode { get; private set; }
        public int BinaryType { get; private set; }
        public string AppGroupCode { get; private set; }
        public string UserProfileState { get; private set; }
        public int UserAge { get; private set; }

        #endregion

        #region RunGameStarted

        /// <summary>
        /// Copies the common user, app and age fields plus OsVersion and OsName from the process
        /// region; UserId is not assigned here and stays null.
        /// </summary>
        public static GamePayload RunGameStarted(GameParams param)
        {
            return new GamePayload(LogisLogKeys.RunGameStarted, ref param)
            {
                GameId = param.GameId,
                PlayCount = param.PlayCount,
                ActionUserId = param.ActionUserId,
                UserCountryCode = param.UserCountryCode,
                BinaryType = param.BinaryType,
                AppGroupCode = param.AppGroupCode,
                UserProfileState = param.UserProfileState,
                UserAge = param.UserAge,
                OsVersion = param.OsVersion,
                OsName = param.OsName
            };
        }

        /// <summary>
        /// Despite sitting in this region, Uri is set only by BrowseDuplicatedAuthToken, and
        /// FilePath and FileSize only by CloudSaveFileUploadFailed.
        /// </summary>
        public string Uri { get; private set; }
        public string FilePath { get; private set; }
        public string FileSize { get; private set; }

        #endregion

        #region RunGameStopped

        /// <summary>
        /// Takes raw identifiers rather than a GameParams, so the record holds just these three
        /// values and the key.
        /// </summary>
        public static GamePayload RunGameStopped(string gameId, string actionUserId, string appGroupCode)
        {
            return new GamePayload(LogisLogKeys.RunGameStopped)
            {
                GameId          = gameId,
                ActionUserId    = actionUserId,
                AppGroupCode    = appGroupCode
            };
        }

        #endregion

        #region LanleDorLoaded

        /// <summary>
        /// Records only the game and acting user; every other property keeps its default.
        /// </summary>
        public static GamePayload LanleDorLoaded(string gameId, string actionUserId)
        {
            return new GamePayload(LogisLogKeys.LanleDorLoaded)
            {
                GameId = gameId,
                ActionUserId = actionUserId
            };
        }

        #endregion

        #region AddSubUser

        /// <summary>
        /// AddSubUser and RemoveSubUser build identical shapes with only UserId set, so the key
        /// alone tells the two events apart.
        /// </summary>
        public static GamePayload AddSubUser(string userId)
        {
            return new GamePayload(LogisLogKeys.AddSubUser)
            {
                UserId = userId
            };
        }

        #endregion

        #region RemoveSubUser

        public static GamePayload RemoveSubUser(string userId)
        {
            return new GamePayload(LogisLogKeys.RemoveSubUser)
            {
                UserId = userId
            };
        }

        #endregion

        #region BrowseDuplicatedAuthToken

        /// <summary>
        /// The url argument is stored unchanged in the Uri property.
        /// </summary>
        public static GamePayload BrowseDuplicatedAuthToken(string url)
        {
            return new GamePayload(LogisLogKeys.BrowseDuplicatedAuthToken)
            {
                Uri = url
            };
        }

        #endregion

        #region CloudSaveFileUploadFailed

        /// <summary>
        /// The size arrives already as a string and is stored as given, so its format is the
        /// caller's choice; Error is the same property the process events declare.
        /// </summary>
        public static GamePayload CloudSaveFileUploadFailed(string filePath, string fileSizeString, string error)
        {
            return new GamePayload(LogisLogKeys.CloudSaveFileUploadFailed)
            {
                FilePath = filePath,
                FileSize = fileSizeString,
                Error = error
            };
        }

        #endregion

        #region GameMonitored

        /// <summary>
        /// PlayCount comes straight from the argument here, whereas RunGameStarted reads it from
        /// GameParams.
        /// </summary>
        public static GamePayload GameMonitored(string gameId, string actionUserId, int playCount)
        {
            return new GamePayload(LogisLogKeys.GameMonitored)
            {
                GameId = gameId,
                ActionUserId = actionUserId,
                PlayCount = playCount
            };
        }

        #endregion

        #region Identification

        /// <summary>
        /// Set only by the Identification factory below; both policy values are kept as strings.
        /// </summary>
        public string PreviousDeficientPolicy { get; private set; }
        public bool IsMain { get; private set; }
        public string LaterDeficientPolicy { get; private set; }
        public bool IsComplete { get; private set; }

        /// <summary>
        /// Copies the previous and later policy strings side by side with the IsMain and IsComplete
        /// flags, so one record holds both policy values.
        /// </summary>
        public static GamePayload Identification(GameParams param)
        {
            return new GamePayload(LogisLogKeys.Identification, ref param)
            {
                PreviousDeficientPolicy = param.PreviousDeficientPolicy,
                ActionUserId = param.ActionUserId,
                GameId = param.GameId,
                IsMain = param.IsMain,
                LaterDeficientPolicy = param.LaterDeficientPolicy,
                IsComplete = param.IsComplete
            };
        }
        #endregion

        #region InvalidUserProfile

        /// <summary>
        /// These four are assigned only by InvalidUserProfile.
        /// </summary>
        public string UserProfileApiResult { get; private set; }
        public string GamePolicyType { get; private set; }
        public bool IsKorean { get; private set; }
        public bool IsValidUserProfile { get; private set; }

        /// <summary>
        /// Also re-copies the common UserProfileState and UserCountryCode, so this record carries
        /// the profile state next to the API result.
        /// </summary>
        public static GamePayload InvalidUserProfile(GameParams param)
        {
            return new GamePayload(LogisLogKeys.InvalidUserProfile, ref param)
            {
                UserProfileState        = param.UserProfileState,
                UserProfileApiResult    = param.UserProfileApiResult,
                GameId                  = param.GameId,
                GamePolicyType          = param.GamePolicyType,
                ActionUserId            = param.ActionUserId,
                UserCountryCode         = param.UserCountryCode,
                IsKorean                = param.IsKorean,
                IsValidUserProfile      = param.IsValidUserProfile,
            };
        }
        #endregion

        #region NotifyPlayEnded

        /// <summary>
        /// Play data values are strings, copied without parsing; only NotifyPlayEnded sets them.
        /// </summary>
        public string PlayId { get; private set; }
        public string PlayData { get; private set; }
        public string NewPlayData { get; private set; }
        public string Occurred { get; private set; }
        public bool IsShow { get; private set; }

        /// <summary>
        /// Unlike most game events, this one records AppGroupCode but not GameId or ActionUserId.
        /// </summary>
        public static GamePayload NotifyPlayEnded(GameParams param)
        {
            return new GamePayload(LogisLogKeys.NotifyPlayEnded, ref param)
            {
                AppGroupCode = param.AppGroupCode,
                PlayId       = param.PlayId,
                PlayData     = param.PlayData,
                NewPlayData  = param.NewPlayData,
                Occurred     = param.Occurred,
                IsShow       = param.IsShow
            };
        }
        #endregion

        #region RedistInstallationResult

        /// <summary>
        /// ExitCode is an int copied as is, so a record whose factory never set it reads 0.
        /// </summary>
        public string ExecutorPath { get; private set; }
        public string ExecutionStatus { get; private set; }
        public int ExitCode { get; private set; }

        public static GamePayload RedistInstallationResult(GameParams param)
        {
            return new GamePayload(LogisLogKeys.RedistInstallationResult, ref param)
            {
                GameId          = param.GameId,
                ExecutorPath    = param.ExecutorPath,
                ExecutionStatus = param.ExecutionStatus,
                ExitCode        = param.ExitCode,
            };
        }
        #endregion

        #region RedistInstallationFailure

        /// <summary>
        /// RequireVersion and RequireBinaryType are strings, separate from the int BinaryType in
        /// the common region.
        /// </summary>
        public string RequireVersion { get; private set; }
        public string RequireBinaryType { get; private set; }

        public static GamePayload RedistInstallationFailure(GameParams param)
        {
            return new GamePayload(LogisLogKeys.RedistInstallationFailure, ref param)
            {
                GameId              = param.GameId,
                RequireVersion      = param.RequireVersion,
                RequireBinaryType   = param.RequireBinaryType
            };
        }
        #endregion

        #region GameProcessPayload

        /// <summary>
        /// Error, OsVersion and OsName sit in this region but are filled by
        /// CloudSaveFileUploadFailed and RunGameStarted, not by CreateGameProcessPayload.
        /// </summary>
        public string OverlayPath { get; private set; }
        public string ProcessArguments { get; private set; }
        public bool UseLanleDor { get; private set; }
        public bool UseInGameOverlay { get; private set; }
        public string AgentCommandLine { get; private set; }
        public bool IsConnected { get; private set; }
        public string Port { get; private set; }
        public bool HasAccount { get; private set; }
        public bool IsRunningAgent { get; private set; }
        public string Error { get; private set; }
        public string OsVersion { get; private set; }
        public string OsName { get; private set; }


        /// <summary>
        /// ResumeProcessError, ResumeProcessStarted, RunProcessStarted and RunProcessCompleted
        /// differ only in the key they pass to the shared builder.
        /// </summary>
        public static GamePayload ResumeProcessError(GameParams param)
        {
            return CreateGameProcessPayload(LogisLogKeys.ResumeProcessError, param);
        }


        public static GamePayload ResumeProcessStarted(GameParams param)
        {
            return CreateGameProcessPayload(LogisLogKeys.ResumeProcessStarted, param);
        }


        public static GamePayload RunProcessStarted(GameParams param)
        {
            return CreateGameProcessPayload(LogisLogKeys.RunProcessStarted, param);
        }


        public static GamePayload RunProcessCompleted(GameParams param)
        {
            return CreateGameProcessPayload(LogisLogKeys.RunProcessCompleted, param);
        }


        /// <summary>
        /// The agent connection fields are not copied here; SetLanleDorAgentParams must be called
        /// afterwards to fill them.
        /// </summary>
        private static GamePayload CreateGameProcessPayload(LogisLogKeys key, GameParams param)
        {
            return new GamePayload(key, ref param)
            {
                ProcessArguments    = param.ProcessArguments,
                UseLanleDor       = param.UseLanleDor,
                UseInGameOverlay    = param.UseInGameOverlay,
                AgentCommandLine    = param.AgentCommandLine,
                OverlayPath         = param.OverlayPath,
                AppGroupCode        = param.AppGroupCode,
                GameId              = param.GameId,
                ActionUserId        = param.ActionUserId
            };
        }

        /// <summary>
        /// The only public mutator; each call overwrites all four agent fields, so the last call
        /// wins. Calling it is not restricted to the process events.
        /// </summary>
        public void SetLanleDorAgentParams(string port, bool isConnected, bool hasAccount, bool isRunningAgent)
        {
            Port = port;
            IsConnected = isConnected;
            HasAccount = hasAccount;
            IsRunningAgent = isRunningAgent;
        }
        #endregion
    }
}
