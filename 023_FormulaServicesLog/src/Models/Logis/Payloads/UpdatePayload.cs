/*
 * Builds payloads for self-update events. The five public factories differ only in key and hand an
 * optional StringProps to CommonPayload. CommonPayload reads fixed key names out of it, parses
 * three of the values with int.TryParse and stores the rest as text.
 */
using Formula.Services.Log.Models.Logis.Params;

namespace Formula.Services.Log.Models.Logis.Payloads
{
    public class UpdatePayload : PayloadBase<UpdateParams>
    {
        public UpdatePayload(LogisLogKeys key) : base(key) { }

        public UpdatePayload(LogisLogKeys key, ref UpdateParams param) : base(key, ref param) { }

        public string GameId { get; private set; }
        public int SelfUpdateType { get; private set; }
        public string CurrentVersion { get; private set; }
        public string TargetVersion { get; private set; }
        public string Activity { get; private set; }
        public string SelfUpdateStatus { get; private set; }
        public string TotalSeconds { get; private set; }
        public int ProgressValue { get; private set; }
        public int UpdateVersion { get; private set; }
        
        public static UpdatePayload SelfUpdateCopyFiles(StringProps props = null) =>
            CommonPayload(LogisLogKeys.SelfUpdateCopyFiles, props);

        public static UpdatePayload SelfUpdateCheckFiles(StringProps props = null) =>
            CommonPayload(LogisLogKeys.SelfUpdateCheckFiles, props);

        public static UpdatePayload SelfUpdateStarted(StringProps props = null) =>
            CommonPayload(LogisLogKeys.SelfUpdateStarted, props);

        public static UpdatePayload SelfUpdateStopped(StringProps props = null) =>
            CommonPayload(LogisLogKeys.SelfUpdateStopped, props);

        public static UpdatePayload SelfUpdateCompleted(StringProps props = null) =>
            CommonPayload(LogisLogKeys.SelfUpdateCompleted, props);


        /// <summary>
        /// With null props the payload holds just the key. Otherwise each property comes from the
        /// entry with the matching name, so callers must use exactly these key names.
        /// </summary>
        private static UpdatePayload CommonPayload(LogisLogKeys key, StringProps props = null)
        {
            if (props == null)
            {
                return new UpdatePayload(key);
            }

            // TotalSeconds is kept as a string, unlike the three values parsed below.
            props.TryGetValue("GameId", out var gameId);
            props.TryGetValue("SelfUpdateType", out var selfUpdateType);
            props.TryGetValue("UpdateVersion", out var updateVersion);
            props.TryGetValue("CurrentVersion", out var currentVersion);
            props.TryGetValue("TargetVersion", out var targetVersion);
            props.TryGetValue("Activity", out var activity);
            props.TryGetValue("TotalSeconds", out var totalSeconds);
            props.TryGetValue("SelfUpdateStatus", out var selfUpdateStatus);
            props.TryGetValue("ProgressValue", out var progressValue);

            // Any text int.TryParse rejects, such as null, empty or "1.5", leaves 0 with no error,
            // so a SelfUpdateType of "2" becomes 2 but "abc" becomes 0.
            int.TryParse(selfUpdateType, out var _selfUpdateType);
            int.TryParse(updateVersion, out var _updateVersion);
            int.TryParse(progressValue, out var _progressValue);

            return new UpdatePayload(key)
            {
                GameId = gameId,
                SelfUpdateType = _selfUpdateType,
                UpdateVersion = _updateVersion,
                CurrentVersion = currentVersion,
                TargetVersion = targetVersion,
                Activity = activity,
                TotalSeconds  = totalSeconds,
                SelfUpdateStatus = selfUpdateStatus,
                ProgressValue = _progressValue               
            };
        }
    }
}
