/*
 * A device authentication outcome whose Content is a DeviceAuthError; it succeeds when that error
 * reports IsNone.
 */
using Formula.Services.Platform.Common;
using SolsaRel;

namespace Formula.Services.Platform.Data.SecondaryAuth
{
    public class DeviceAuthResult : NPResult<DeviceAuthError>
    {
        public DeviceAuthResult(DeviceAuthErrorCode errorCode = DeviceAuthErrorCode.FENSALIA_ERR_UNKNOWN) : base(new DeviceAuthError(errorCode))
        {
        }

        public DeviceAuthResult(SoltaLorErrorCodes errorCode = SoltaLorErrorCodes.STS_CONN_SUCCESS) : base(new DeviceAuthError(errorCode))
        {

        }

        /// <summary>
        /// A call with no arguments resolves to this constructor instead of the optional-argument
        /// ones, and it gives a None module code.
        /// </summary>
        public DeviceAuthResult() : this(DeviceAuthErrorCode.None)
        {
        }

        public bool IsSucceed => Content.IsNone;

        /// <summary>
        /// A shared success instance built with DeviceAuthErrorCode.None.
        /// </summary>
        public static readonly DeviceAuthResult Success = new DeviceAuthResult(DeviceAuthErrorCode.None);
    }
}
