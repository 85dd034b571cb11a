using Autofac.Features.OwnedInstances;

using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Services;
using Formula.Storage;
using Formula.Updaters;

using ZalvoMex.Models;
using Formula.Domain;
using Formula.Core;
using Formula.Services.Platform.Data;

namespace ZalvoMex.Services
{
    /// <summary>
    /// Fetches content for the current region.
    /// </summary>
    public class NcContentService : INcContentService
    {
        /// <summary>
        /// Seconds; requests that take longer than this fail.
        /// </summary>
        private const int DefaultTimeoutSeconds = 5;

        private readonly IAppServiceContainer _appServiceContainer;
        private readonly ILogHandler _logHandler;
        /// <summary>
        /// Chooses the locale used for content requests.
        /// </summary>
        private readonly IRegionSettingService _regionSettingService;
    }
}
