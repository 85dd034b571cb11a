/*
 * Builds payloads for application events such as cache read failures, invalid web responses,
 * certificate and TLS changes, render mode changes, kicks and notifications. Setters are private,
 * and each static factory creates a MainPayload with its key and copies its arguments into a few
 * properties, leaving the rest at defaults. Several properties, notably Uri and Reason, are reused
 * across events with different meanings, so the key is needed to read them correctly.
 */
using Formula.Services.Log.Models.Logis.Params;

namespace Formula.Services.Log.Models.Logis.Payloads
{
    public class MainPayload : PayloadBase<MainParams>
    {
        public MainPayload(LogisLogKeys key) : base(key) { }

        public MainPayload(LogisLogKeys key, ref MainParams param) : base(key, ref param) { }

        public string MimeType { get; private set; }
        public int HttpStatusCode { get; private set; }
        public string Reason { get; private set; }
        public bool TerminalServerSession { get; private set; }
        public bool UseDisableAccelerationGpu { get; private set; }
        public string ProcessRenderMode { get; private set; }
        public string RenderTier { get; private set; }
        public string Method { get; private set; }
        public string Owner { get; private set; }
        public string SecurityProtocol { get; private set; }
        public string Uri { get; private set; }
        public string StatusCode { get; private set; }
        public string PreviousSecurityProtocols { get; private set; }
        public string ChangedSecurityProtocols { get; private set; }
        public string GameId { get; private set; }
        public string ActionUserId { get; private set; }
        public string SharedMemoryData { get; private set; }
        public string GameArgsCommandLine { get; private set; }
        public string Content { get; private set; }

        public static MainPayload ClearResources() =>
            new MainPayload(LogisLogKeys.ClearResources);

        /// <summary>
        /// The url argument is stored in Uri, the same property the certificate and TLS events
        /// fill.
        /// </summary>
        public static MainPayload ErrorCacheReadFailure(string mimeType, string url) =>
            new MainPayload(LogisLogKeys.ErrorCacheReadFailure)
            {
                MimeType = mimeType,
                Uri = url
            };

        /// <summary>
        /// The status is kept as an int in HttpStatusCode here, while the certificate callback and
        /// TLS events use the string StatusCode property, so readers must look at a different field
        /// depending on the key.
        /// </summary>
        public static MainPayload InvalidWebResponse(string url, int httpStatusCode) =>
            new MainPayload(LogisLogKeys.InvalidWebResponse)
            {
                Uri = url,
                HttpStatusCode = httpStatusCode
            };

        /// <summary>
        /// The certificate error code goes into Reason and the host into Uri, so both fields mean
        /// something different from what they hold in Kick or ErrorCacheReadFailure.
        /// </summary>
        public static MainPayload CertificateErrorDetected(string errorCode, string host) =>
            new MainPayload(LogisLogKeys.CertificateErrorDetected)
            {
                Reason = errorCode,
                Uri = host
            };

        public static MainPayload Kick(string reason) =>
            new MainPayload(LogisLogKeys.Kick) { Reason = reason };

        /// <summary>
        /// Logs the terminal-session and GPU-acceleration flags together with the render mode and
        /// tier strings as given.
        /// </summary>
        public static MainPayload RenderModeChanged(bool terminalServerSession, bool useDisableAccelerationGpu,
            string processRenderMode, string renderTier) =>
            new MainPayload(LogisLogKeys.RenderModeChanged)
            {
                TerminalServerSession = terminalServerSession,
                UseDisableAccelerationGpu = useDisableAccelerationGpu,
                ProcessRenderMode = processRenderMode,
                RenderTier = renderTier
            };

        public static MainPayload ServerCertificateValidationCallbackChanged(string method, string owner,
            string securityProtocol, string uri, string statusCode) =>
            new MainPayload(LogisLogKeys.ServerCertificateValidationCallbackChanged)
            {
                Method = method,
                Owner = owner,
                SecurityProtocol = securityProtocol,
                Uri = uri,
                StatusCode = statusCode
            };

        /// <summary>
        /// Extends the certificate callback shape with the security protocol lists from before and
        /// after the change, both held as strings.
        /// </summary>
        public static MainPayload TransportLayerSecurityChanged(string method, string owner,
            string securityProtocol, string uri, string statusCode,
            string previousSecurityProtocols, string changedSecurityProtocols) =>
            new MainPayload(LogisLogKeys.TransportLayerSecurityChanged)
            {
                Method = method,
                Owner = owner,
                SecurityProtocol = securityProtocol,
                Uri = uri,
                StatusCode = statusCode,
                PreviousSecurityProtocols = previousSecurityProtocols,
                ChangedSecurityProtocols = changedSecurityProtocols
            };

        /// <summary>
        /// Stores the shared memory data and the game command line side by side as given; this
        /// factory does no comparison of its own.
        /// </summary>
        public static MainPayload SharedMemoryNotEqual(string gameId, string actionUserId,
            string sharedMemoryData, string gameArgsCommandLine) =>
            new MainPayload(LogisLogKeys.SharedMemoryNotEqual)
            {
                GameId = gameId,
                ActionUserId = actionUserId,
                SharedMemoryData = sharedMemoryData,
                GameArgsCommandLine = gameArgsCommandLine
            };

        /// <summary>
        /// Carries only the notification text.
        /// </summary>
        public static MainPayload ShowWindowsNotification(string content) =>
            new MainPayload(LogisLogKeys.ShowWindowsNotification) { Content = content };
    }
}
