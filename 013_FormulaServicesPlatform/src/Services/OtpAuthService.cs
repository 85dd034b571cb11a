/*
 * Reports whether OTP secondary authentication is in use by calling the OTP status endpoint.
 */
using System;
using System.Threading.Tasks;
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Data.SecondaryAuth;
using Formula.Services.Platform.Exceptions;
using RestSharp;

namespace Formula.Services.Platform.Services
{
    public class OtpAuthService : SecondaryAuthService, IOtpAuthService
    {
        /// <summary>
        /// Sent as app_group_id on the OTP status query.
        /// </summary>
        public const string SecondaryGroupId = "353";

        public OtpAuthService(ApiGate apiGate) : base(apiGate)
        {
        }

        /// <summary>
        /// The answer depends only on whether the call throws ApiGateException: any returned body,
        /// even null, gives true, and that exception gives false. Other exceptions propagate to the
        /// caller.
        /// </summary>
        public async Task<bool> GetUsedAsync()
        {
            var isSucceed = true;
            try
            {
                var result = await GetAsync<OtpStatusResult>("/secondary_auth/v1.0/my/otp", null, r =>
                {
                    r.AddParameter("app_group_id", SecondaryGroupId);
                    // The auth type is sent as the integer value of SecondaryAuthType.OTPMail.
                    r.AddParameter("auth_type", (int)SecondaryAuthType.OTPMail);
                }).ConfigureAwait(false);
            }
            catch (ApiGateException)
            {
                isSucceed = false;
            }

            return isSucceed;
        }
    }
}
