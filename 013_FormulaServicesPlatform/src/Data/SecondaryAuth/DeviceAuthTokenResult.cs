/*
 * A DeviceAuthResult that also carries a token.
 */
using Formula.Services.Platform.Common;
using SolsaRel;

namespace Formula.Services.Platform.Data.SecondaryAuth
{
    public class DeviceAuthTokenResult : DeviceAuthResult
    {
        public DeviceAuthTokenResult() : base()
        {
        }

        /// <summary>
        /// Chains implicitly to the parameterless base constructor, so the error starts with a None
        /// module code.
        /// </summary>
        public DeviceAuthTokenResult(string token)
        {
            Token = token;
        }

        public string Token { get; }
        public new bool IsSucceed => Error.IsNone;

        /// <summary>
        /// Error exposes Content under another name, and IsSucceed reads its IsNone.
        /// </summary>
        public new DeviceAuthError Error => Content;
    }
}
