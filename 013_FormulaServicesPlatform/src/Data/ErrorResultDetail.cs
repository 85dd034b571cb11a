/*
 * Holds the sign-up and login details attached to an error, either copied from an STS error detail
 * or read from JSON.
 */
using System;
using Newtonsoft.Json;
using Formula.Services.Platform.Sts;

namespace Formula.Services.Platform.Data
{
    public class ErrorResultDetail
    {
        /// <summary>
        /// Keeps a parameterless constructor for Json.NET to use alongside the copying constructor.
        /// </summary>
        public ErrorResultDetail()
        {
        }

        public ErrorResultDetail(StsErrorMessageBodyDetail? detail)
        {
            // A null detail throws instead of producing an empty object.
            if (detail == null) throw new ArgumentNullException(nameof(detail));

            SignUpSession = detail.SignUpSession;
            LoginName = detail.LoginName;
            AuthProviderCode = detail.AuthProviderCode;
        }

        [JsonProperty(PropertyName = "signup_session")]
        public string SignUpSession { get; set; }

        [JsonProperty(PropertyName = "login_name")]
        public string LoginName { get; set; }

        [JsonProperty(PropertyName = "auth_provider_code")]
        public string AuthProviderCode { get; set; }

        /// <summary>
        /// True when any of the three fields is non-empty; when all three are null or empty, it is
        /// false.
        /// </summary>
        public bool HasDetail => !string.IsNullOrEmpty(SignUpSession) || !string.IsNullOrEmpty(LoginName) || !string.IsNullOrEmpty(AuthProviderCode);
    }
}
