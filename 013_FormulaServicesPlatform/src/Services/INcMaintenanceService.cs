using Formula.Data.Models;
using Formula.Services.Log.Models;
using Formula.Services.Platform.Data;
using System;
using System.Threading.Tasks;

namespace Formula.Services.Platform.Services
{
    /// <summary>
    /// Policy maintenance and update checks for an app.
    /// </summary>
    public interface INcMaintenanceService
    {
        /// <summary>
        /// 정책점검 여부 체크
        /// </summary>
        Task<bool> GetIsNcMaintenanceAsync(string appId, MaintenanceAppConfigType appConfigType, string privateKey);

        /// <summary>
        /// 정책점검 API 호출 후 결과 object반환
        /// (정책점검 여부, 강제/선택업데이트 여부, 점검사유 등)
        /// </summary>
        Task<NcPolicyMaintenanceResult> GetNcMaintenanceAsync(string appId, MaintenanceAppConfigType appConfigType, string privateKey, string languageCode = "");

        /// <summary>
        /// Reads the app config custom field for one app version into TResult; the new() constraint
        /// lets a default instance be built.
        /// </summary>
        Task<TResult> GetAppConfigCustomFieldAsync<TResult>(string appId, MaintenanceAppConfigType appConfigType, string appVersion, string privateKey)
            where TResult : new();

        /// <summary>
        /// Exception Json To StringProps  
        /// </summary>
        StringProps GetExceptionStringProps(Exception exception);
    }
}
