/*
 * Extends the GNB menu entry with a service status; id and status pass through the base
 * constructor, and Json.NET builds instances through the marked constructor.
 */
using Formula.Core;
using Formula.Data.Menu;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.AppConfigs
{
    public class LnbMenuInfo : GnbMenuInfo
    {
        /// <param name="serviceStatus">게임 서비스 중지 시 설명</param>
        [JsonConstructor]
        public LnbMenuInfo(string id, MenuStatus status = default, LnbMenuServiceStatus serviceStatus = default)
            : base(id, status)
        {
            ServiceStatus = serviceStatus;
        }

        /// <summary>
        /// Get-only, so a JSON value reaches it only through the serviceStatus constructor
        /// argument.
        /// </summary>
        public LnbMenuServiceStatus ServiceStatus {get;}
    }
}
