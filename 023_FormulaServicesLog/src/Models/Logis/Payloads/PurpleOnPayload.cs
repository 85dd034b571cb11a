/*
 * Builds payloads for PurpleOn events: startup, game control requests and responses, proxy
 * connection and multi-account creation. Factories that take a PurpleOnParams pass it by reference
 * to PayloadBase, which substitutes a new instance when it is null, and then copy selected members
 * into private-set properties in the object initializer. Six request and response events share
 * CreatePurpleOnPayload, so they log the same five fields. The exception properties use the same
 * names that DefaultExceptionParam.SetExceptionData fills.
 */
using Formula.Services.Log.Models.Logis.Params;

namespace Formula.Services.Log.Models.Logis.Payloads
{
    public class PurpleOnPayload : PayloadBase<PurpleOnParams>
    {
        public PurpleOnPayload(LogisLogKeys key) : base(key) { }

        public PurpleOnPayload(LogisLogKeys key, ref PurpleOnParams param) : base(key, ref param) { }

        public string GameId { get; private set; }
        public int MessageId { get; private set; }
        public int ControlType { get; private set; }
        public string CurrentVersion { get; private set; }
        public string UserId { get; private set; }
        public string PurpleOnResult { get; private set; }
        public int ProxyPort { get; private set; }
        public string ProxyStartInfo { get; private set; }
        public string OuterMessage { get; private set; }
        public string InnerExceptionMessage { get; private set; }
        public string Type { get; private set; }
        public string InnerExceptionType { get; private set; }
        public bool IsProxyConnected { get; private set; }
        public int MultiAccountGameCount { get; private set; }
        public string Assembly { get; private set; }
        public string Method { get; private set; }
        
        /// <summary>
        /// Both game lists are carried as single strings, and only CreateMultiAccountsFailed sets
        /// them.
        /// </summary>
        public string EnabledGameIdList { get; private set; }
        public string SupportsGamePods { get; private set; }

        /// <summary>
        /// Records only the current version under the start key.
        /// </summary>
        public static PurpleOnPayload PurpleOnStart(string currentVersion) =>
            new PurpleOnPayload(LogisLogKeys.PurpleOnStart) { CurrentVersion = currentVersion };

        /// <summary>
        /// This factory and the five below delegate to CreatePurpleOnPayload, differing only in
        /// key.
        /// </summary>
        public static PurpleOnPayload PurpleOnGameControlRequestReceived(PurpleOnParams param) =>
            CreatePurpleOnPayload(LogisLogKeys.PurpleOnGameControlRequestReceived, param);

        public static PurpleOnPayload PurpleOnGameStartRequest(PurpleOnParams param) =>
            CreatePurpleOnPayload(LogisLogKeys.PurpleOnGameStartRequest, param);

        public static PurpleOnPayload PurpleOnGameStartResponse(PurpleOnParams param) =>
            CreatePurpleOnPayload(LogisLogKeys.PurpleOnGameStartResponse, param);

        public static PurpleOnPayload PurpleOnGameCloseRequest(PurpleOnParams param) =>
            CreatePurpleOnPayload(LogisLogKeys.PurpleOnGameCloseRequest, param);

        public static PurpleOnPayload PurpleOnGameCloseResponse(PurpleOnParams param) =>
            CreatePurpleOnPayload(LogisLogKeys.PurpleOnGameCloseResponse, param);

        public static PurpleOnPayload PurpleOnFileCheckRequest(PurpleOnParams param) =>
            CreatePurpleOnPayload(LogisLogKeys.PurpleOnFileCheckRequest, param);

        /// <summary>
        /// Copies MessageId, ControlType, GameId, UserId and PurpleOnResult. By the time the
        /// initializer runs, the base constructor has already replaced a null param, so a null
        /// argument yields zeros and nulls.
        /// </summary>
        private static PurpleOnPayload CreatePurpleOnPayload(LogisLogKeys key, PurpleOnParams param) =>
            new PurpleOnPayload(key, ref param)
            {
                MessageId = param.MessageId,
                ControlType = param.ControlType,
                GameId = param.GameId,
                UserId = param.UserId,
                PurpleOnResult = param.PurpleOnResult
            };

        /// <summary>
        /// Logs the proxy port and start info from param; a null param logs port 0 and a null start
        /// info.
        /// </summary>
        public static PurpleOnPayload TryPurpleOnProxyConnect(PurpleOnParams param) =>
            new PurpleOnPayload(LogisLogKeys.TryPurpleOnProxyConnect, ref param) { ProxyPort = param.ProxyPort, ProxyStartInfo = param.ProxyStartInfo };

        /// <summary>
        /// Copies the four message and type fields from param but not Assembly or Method, which
        /// only CreateMultiAccountsFailed records.
        /// </summary>
        public static PurpleOnPayload PurpleOnProxyConnectFailed(PurpleOnParams param) =>
            new PurpleOnPayload(LogisLogKeys.PurpleOnProxyConnectFailed, ref param)
            {
                OuterMessage = param.OuterMessage,
                InnerExceptionMessage = param.InnerExceptionMessage,
                Type = param.Type,
                InnerExceptionType = param.InnerExceptionType
            };

        /// <summary>
        /// The proxy connect and disconnect events carry only their key.
        /// </summary>
        public static PurpleOnPayload PurpleOnProxyConnected() =>
            new PurpleOnPayload(LogisLogKeys.PurpleOnProxyConnected);

        public static PurpleOnPayload PurpleOnProxyDisconnected() =>
            new PurpleOnPayload(LogisLogKeys.PurpleOnProxyDisconnected);

        /// <summary>
        /// The start event records only the proxy flag; CreateMultiAccountsSuccess adds the game
        /// count.
        /// </summary>
        public static PurpleOnPayload StartCreateMultiAccounts(PurpleOnParams param) =>
            new PurpleOnPayload(LogisLogKeys.StartCreateMultiAccounts, ref param)
            {
                IsProxyConnected = param.IsProxyConnected
            };

        public static PurpleOnPayload CreateMultiAccountsSuccess(PurpleOnParams param) =>
            new PurpleOnPayload(LogisLogKeys.CreateMultiAccountsSuccess, ref param)
            {
                IsProxyConnected = param.IsProxyConnected,
                MultiAccountGameCount = param.MultiAccountGameCount
            };
        
        /// <summary>
        /// Copies the most fields of any factory here: all six exception fields, the proxy flag and
        /// both game lists.
        /// </summary>
        public static PurpleOnPayload CreateMultiAccountsFailed(PurpleOnParams param) =>
            new PurpleOnPayload(LogisLogKeys.CreateMultiAccountsFailed, ref param)
            {
                Assembly = param.Assembly,
                Method = param.Method,
                OuterMessage = param.OuterMessage,
                InnerExceptionMessage = param.InnerExceptionMessage,
                IsProxyConnected = param.IsProxyConnected,
                Type = param.Type,
                InnerExceptionType = param.InnerExceptionType,
                EnabledGameIdList = param.EnabledGameIdList,
                SupportsGamePods = param.SupportsGamePods
            };
    }
}
