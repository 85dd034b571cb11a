/*
 * Holds either a module error code or an API error code, depending on which constructor was used,
 * and reports which kind is set.
 */
using System;
using Formula.Services.Platform.Common;
using SolsaRel;

namespace Formula.Services.Platform.Data.SecondaryAuth
{
    public class DeviceAuthError
    {
        /// <summary>
        /// Only ModuleErrorCode is assigned here; NPErrorCode keeps its enum default.
        /// </summary>
        public DeviceAuthError(DeviceAuthErrorCode moduleErrorCode)
        {
            ModuleErrorCode = moduleErrorCode;
        }

        public DeviceAuthError(SoltaLorErrorCodes npErrorCode)
        {
            NPErrorCode = npErrorCode;
        }

        public DeviceAuthErrorCode ModuleErrorCode { get; internal set; }

        public SoltaLorErrorCodes NPErrorCode { get; internal set; }

        public bool IsModuleError => !ModuleErrorCode.Equals(DeviceAuthErrorCode.None);

        public bool IsApiGateError => !NPErrorCode.Equals(SoltaLorErrorCodes.STS_CONN_SUCCESS);

        /// <summary>
        /// Needs both codes to be clear: NPErrorCode must equal STS_CONN_SUCCESS and
        /// ModuleErrorCode must be None.
        /// </summary>
        public bool IsNone
        {
            get
            {
                return NPErrorCode == SoltaLorErrorCodes.STS_CONN_SUCCESS && ModuleErrorCode == DeviceAuthErrorCode.None;
            }
        }

        public override string ToString()
        {
            // The module code takes precedence: anything other than None is printed, otherwise the
            // API code is printed.
            return IsModuleError ? ModuleErrorCode.ToString() : NPErrorCode.ToString();
        }
    }
}
