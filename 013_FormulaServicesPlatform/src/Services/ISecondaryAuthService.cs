/*
 * Contract for a secondary-auth session: approving it, fetching the next method, reading its
 * status and cancelling it. Each call is keyed by the same session id string.
 */
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Data.SecondaryAuth;
using System.Threading.Tasks;

namespace Formula.Services.Platform.Services
{
	public interface ISecondaryAuthService
    {
        Task<SecondaryAuthApproveResult> ApproveAsync(string sessionId, SecondaryAuthDetail detail);

	    Task<NextAuthenticationResult> GetAuthenticateMethodAsync(string sessionId);

        Task<SecondaryAuthStatusResult> GetStatusAsync(string sessionId);

	    Task<bool> CancelAsync(string sessionId);
    }
}
