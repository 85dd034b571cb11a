/*
 * Extends a RestSharp request with session-recovery settings that callers can read, and defines an
 * immutable pair holding a session value alongside its encrypted form.
 */
using RestSharp;

namespace Formula.Services.Platform.Data
{
    public class ApiGateRequest : RestRequest
    {
        public ApiGateRequest(string resource, Method method) : base(resource, method) { }

        /// <summary>
        /// Defaults to true, so recovery is on unless a caller turns it off.
        /// </summary>
        public bool EnableSessionRecovery { get; set; } = true;

        /// <summary>
        /// Only code in this assembly can set this.
        /// </summary>
        public bool HasRenewedSession { get; internal set; }

        public string UsedSession { get; internal set; }
    }

    internal sealed class SessionCredential
    {
        public SessionCredential(string session, string encryptedSession)
        {
            Session = session;
            EncryptedSession = encryptedSession;
        }

        public string Session { get; }

        public string EncryptedSession { get; }
    }
}
