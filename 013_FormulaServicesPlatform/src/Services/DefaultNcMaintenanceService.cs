/*
 * Stands in for NcMaintenanceService without contacting any service: every answer is built locally
 * and returned as a completed task. Maintenance is always reported off, status is always Normal,
 * and app config results have their custom data marked enabled. The constructor arguments are only
 * handed on to the base class.
 */
using System.Threading.Tasks;
using Formula.Data.Models;
using Formula.Services.Core.Extensions;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Common;
using Formula.Services.Platform.Data;

namespace Formula.Services.Platform.Services
{
    public class DefaultNcMaintenanceService : NcMaintenanceService
    {
        public DefaultNcMaintenanceService(ILogHandler logHandler, string baseUri, IApiErrorHandler errorHandler) : base(logHandler, baseUri, errorHandler) { }

        public override Task<bool> GetIsNcMaintenanceAsync(string appId, MaintenanceAppConfigType appConfigType, string privateKey)
        {
            return Task.FromResult(false);
        }

        public override Task<NcPolicyMaintenanceResult> GetNcMaintenanceAsync(string appId, MaintenanceAppConfigType appConfigType,
            string privateKey, string languageCode)
        {
            return Task.FromResult(new NcPolicyMaintenanceResult { ServiceStatus = PolicyMaintenanceStatus.Normal });
        }

        public override Task<TResult> GetAppConfigCustomFieldAsync<TResult>(string appId, MaintenanceAppConfigType appConfigType,
            string appVersion, string privateKey)
        {
            // TResult must be constructible here; the switch below then fills in data that depends
            // on its runtime type.
            var result = new TResult();

            switch (result)
            {
                // Custom-field results report play as enabled.
                case AppConfigVersionResult<AppConfigCustomDataResult> customFieldResult:
                {
                    customFieldResult.CustomData = new AppConfigCustomDataResult
                    {
                        PlayStatus = Formula.Data.GameServices.PlayStatus.Enable,
                    };

                    break;
                }
                // Purple-field results report the feature as enabled.
                case AppConfigVersionResult<AppConfigPurpleDataResult> purpleFieldResult:
                {
                    purpleFieldResult.CustomData = new AppConfigPurpleDataResult
                    {
                        PurpleEnable = Formula.Data.GameServices.PurpleGameEnableStatus.Enable,
                    };

                    break;
                }
            }

            // Any other TResult type is returned exactly as its constructor left it.
            return Task.FromResult(result);
        }
    }
}
