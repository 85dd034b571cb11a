/*
 * Holds game launch and profile values for logging and renders them as Name: value entries.
 * ToString writes every property in declaration order through the AppendBackWhiteSpace extension,
 * so a new property appears in the text only if a matching line is added there.
 */
using Formula.Core.Extensions;
using System.Text;

namespace Formula.Services.Log.Models.Logis.Params
{
    public class GameParams
    {
        public string GameId { get; set; }

        public string RequireVersion { get; set; }

        public string RequireBinaryType { get; set; }

        /// <summary>
        /// Zero by default, so an unset PlayCount cannot be told apart from a real count of zero in
        /// the logged text; UserAge and ExitCode behave the same.
        /// </summary>
        public int PlayCount { get; set; }

        public string ActionUserId { get; set; }

        /// <summary>
        /// PreviousDeficientPolicy and LaterDeficientPolicy are free strings; ToString prints them
        /// apart, with GamePolicyType and IsMain in between.
        /// </summary>
        public string PreviousDeficientPolicy { get; set; }

        public string GamePolicyType { get; set; }

        public bool IsMain { get; set; }

        public string LaterDeficientPolicy { get; set; }

        public bool IsComplete { get; set; }

        public string UserCountryCode { get; set; }

        public bool IsKorean { get; set; }

        public bool IsValidUserProfile { get; set; }

        /// <summary>
        /// An int here, while RequireBinaryType above is a string; both print through
        /// interpolation.
        /// </summary>
        public int BinaryType { get; set; }

        public string AppGroupCode { get; set; }

        public string AgentCommandLine { get; set; }

        public string OverlayPath { get; set; }

        public string UserProfileState { get; set; }

        public string UserProfileApiResult { get; set; }

        public int UserAge { get; set; }

        public string PlayId { get; set; }

        public string PlayData { get; set; }

        public string NewPlayData { get; set; }

        public string Occurred { get; set; }

        public bool IsShow { get; set; }

        public string ExecutorPath { get; set; }

        public string ExecutionStatus { get; set; }

        public int ExitCode { get; set; }

        public string ProcessArguments { get; set; }

        /// <summary>
        /// UseLanleDor and UseInGameOverlay default to false and print as False when never set.
        /// </summary>
        public bool UseLanleDor { get; set; }

        public bool UseInGameOverlay { get; set; }

        public string OsVersion { get; set; }

        public string OsName { get; set; }

        /// <summary>
        /// Labels come from nameof, so renaming a property renames its label; a null string
        /// interpolates as empty text.
        /// </summary>
        public override string ToString()
        {
            var stringBuilder = new StringBuilder();

            // With GameId g1 the entry text is GameId: g1, and each formatted entry, the last one
            // included, ends in a comma.
            stringBuilder.AppendBackWhiteSpace($"{nameof(GameId)}: {GameId},");
            stringBuilder.AppendBackWhiteSpace($"{nameof(RequireVersion)}: {RequireVersion},");
            stringBuilder.AppendBackWhiteSpace($"{nameof(RequireBinaryType)}: {RequireBinaryType},");
            stringBuilder.AppendBackWhiteSpace($"{nameof(PlayCount)}: {PlayCount},");
            stringBuilder.AppendBackWhiteSpace($"{nameof(ActionUserId)}: {ActionUserId},");
            stringBuilder.AppendBackWhiteSpace($"{nameof(PreviousDeficientPolicy)}: {PreviousDeficientPolicy},");
            stringBuilder.AppendBackWhiteSpace($"{nameof(GamePolicyType)}: {GamePolicyType},");
            // Booleans print as True or False, for example IsMain: True,.
            stringBuilder.AppendBackWhiteSpace($"{nameof(IsMain)}: {IsMain},");
            stringBuilder.AppendBackWhiteSpace($"{nameof(LaterDeficientPolicy)}: {LaterDeficientPolicy},");
            stringBuilder.AppendBackWhiteSpace($"{nameof(IsComplete)}: {IsComplete},");
            stringBuilder.AppendBackWhiteSpace($"{nameof(UserCountryCode)}: {UserCountryCode},");
            stringBuilder.AppendBackWhiteSpace($"{nameof(IsKorean)}: {IsKorean},");
            stringBuilder.AppendBackWhiteSpace($"{nameof(IsValidUserProfile)}: {IsValidUserProfile},");
            stringBuilder.AppendBackWhiteSpace($"{nameof(BinaryType)}: {BinaryType},");
            stringBuilder.AppendBackWhiteSpace($"{nameof(AppGroupCode)}: {AppGroupCode},");
            stringBuilder.AppendBackWhiteSpace($"{nameof(AgentCommandLine)}: {AgentCommandLine},");
            stringBuilder.AppendBackWhiteSpace($"{nameof(OverlayPath)}: {OverlayPath},");
            stringBuilder.AppendBackWhiteSpace($"{nameof(UserProfileState)}: {UserProfileState},");
            stringBuilder.AppendBackWhiteSpace($"{nameof(UserProfileApiResult)}: {UserProfileApiResult},");
            stringBuilder.AppendBackWhiteSpace($"{nameof(UserAge)}: {UserAge},");
            stringBuilder.AppendBackWhiteSpace($"{nameof(PlayId)}: {PlayId},");
            // PlayData and NewPlayData are written raw, with no quoting, so a comma inside either
            // value reads like an entry boundary.
            stringBuilder.AppendBackWhiteSpace($"{nameof(PlayData)}: {PlayData},");
            stringBuilder.AppendBackWhiteSpace($"{nameof(NewPlayData)}: {NewPlayData},");
            stringBuilder.AppendBackWhiteSpace($"{nameof(Occurred)}: {Occurred},");
            stringBuilder.AppendBackWhiteSpace($"{nameof(IsShow)}: {IsShow},");
            stringBuilder.AppendBackWhiteSpace($"{nameof(ExecutorPath)}: {ExecutorPath},");
            stringBuilder.AppendBackWhiteSpace($"{nameof(ExecutionStatus)}: {ExecutionStatus},");
            stringBuilder.AppendBackWhiteSpace($"{nameof(ExitCode)}: {ExitCode},");
            // ProcessArguments is also written raw, so its spaces and commas appear unescaped.
            stringBuilder.AppendBackWhiteSpace($"{nameof(ProcessArguments)}: {ProcessArguments},");
            stringBuilder.AppendBackWhiteSpace($"{nameof(UseLanleDor)}: {UseLanleDor},");
            stringBuilder.AppendBackWhiteSpace($"{nameof(UseInGameOverlay)}: {UseInGameOverlay},");
            stringBuilder.AppendBackWhiteSpace($"{nameof(OsVersion)}: {OsVersion},");
            stringBuilder.AppendBackWhiteSpace($"{nameof(OsName)}: {OsName},");
            
            // On a new instance, string entries print empty, for example GameId: , while numbers
            // print 0 and booleans False.
            return stringBuilder.ToString();
        }
    }
}
