/*
 * Checks whether FIDO fingerprint authentication is registered for the current user.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Formula.Services.Platform.Data.SecondaryAuth;
using RestSharp;

namespace Formula.Services.Platform.Services
{
    public class FidoService : SecondaryAuthService, IFidoService
    {
        public FidoService(ApiGate apiGate) : base(apiGate)
        {
        }

        public const string GetStatusUri = "/fido/v1.0/my/fingerprint";

        /// <summary>
        /// Sends a GET to GetStatusUri with user_id as a parameter, and returns true only when a
        /// result comes back with at least one item.
        /// </summary>
        public async Task<bool> GetUsedAsync()
        {
            var result = await GetAsync<FidoStatusResult>(FidoService.GetStatusUri, null, r =>
            {
                r.AddParameter("user_id", UserId);
            }).ConfigureAwait(false);

            return result != null && result.Items.Any();
        }
    }
}
