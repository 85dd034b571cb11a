/*
 * Wraps the secondary auth endpoints on ApiGate: fetching the next method for a session, reading
 * its status, approving it with verification data and cancelling it. Every call posts a
 * SecondaryAuthRequest keyed by the session id, and only approval fills in its Detail. FidoService
 * and OtpAuthService derive from this class to add their own status queries.
 */
using System.Threading.Tasks;
using Formula.Services.Platform.Common;
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Data.SecondaryAuth;
using Formula.Services.Platform.Exceptions;
using Formula.Services.Services;
using RestSharp;

namespace Formula.Services.Platform.Services
{
    public class SecondaryAuthService : ApiGateServiceBase, ISecondaryAuthService
    {
        /// <summary>
        /// All four URIs share the /secondary_auth/v1.0/my/auth path, and the next, status and
        /// cancel forms differ only by a semicolon suffix.
        /// </summary>
        public const string GetNextSecondaryAuthUri = "/secondary_auth/v1.0/my/auth;next";
        public const string GetSecondaryAuthenticationStatusUri = "/secondary_auth/v1.0/my/auth;status";
        public const string CancelSecondaryAuthenticationUri = "/secondary_auth/v1.0/my/auth;cancel";
        public const string VerifyAuthUri = "/secondary_auth/v1.0/my/auth";


        public SecondaryAuthService(ApiGate apiGate) : base(apiGate)
        {
        }

        /// <summary>
        /// Returns true when the post completes and false when it raises ApiGateException; the
        /// UnitResult body is discarded and other exceptions propagate.
        /// </summary>
        public async Task<bool> CancelAsync(string sessionId)
        {
            var isSuceed = false;
            try
            {
                var request = new SecondaryAuthRequest
                {
                    SessionId = sessionId
                };

                await PostAsync<UnitResult>(CancelSecondaryAuthenticationUri, request).ConfigureAwait(false);
                isSuceed = true;
            }
            catch (ApiGateException)
            {
                isSuceed = false;
            }

            return isSuceed;
        }

        /// <summary>
        /// Returns the PostAsync task directly, so an ApiGateException reaches the awaiting caller
        /// instead of being caught here, unlike CancelAsync.
        /// </summary>
        public Task<SecondaryAuthApproveResult> ApproveAsync(string sessionId, SecondaryAuthDetail detail)
        {
            var request = new SecondaryAuthRequest(sessionId, detail);
            return PostAsync<SecondaryAuthApproveResult>(VerifyAuthUri, request);
        }

        //공통: 다음 2차 인증수단 조회, 지정 세션을 위한 2차 인증
        public Task<NextAuthenticationResult> GetAuthenticateMethodAsync(string sessionId)
        {
            return PostAsync<NextAuthenticationResult>(GetNextSecondaryAuthUri, new SecondaryAuthRequest
            {
                SessionId = sessionId
            });
        }

        public Task<SecondaryAuthStatusResult> GetStatusAsync(string sessionId)
        {
            return PostAsync<SecondaryAuthStatusResult>(GetSecondaryAuthenticationStatusUri, new SecondaryAuthRequest
            {
                SessionId = sessionId
            });
        }
    }
}
