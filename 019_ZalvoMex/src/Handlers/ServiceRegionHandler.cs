/*
 * Holds the dependencies of a region handler built on HandlerCoreBase: the language controller,
 * the app service container, file storage, the log property builder and the navigation context. It
 * also holds the Fonts.xaml resource name and a flag for completed initialization.
 */
using Formula.Services.Log.Handlers;
using Formula.Storage;
using ZalvoMex.Services;

namespace ZalvoMex.Handlers {
    public class ServiceRegionHandler : HandlerCoreBase, IServiceRegionHandler {

        #region Private Constant Fields

        private const string FontsResourceName = "Fonts.xaml";

        #endregion

        #region Private Readonly Fields

        private readonly IAppLanguageController _appLanguageController;
        private readonly IAppServiceContainer _appServiceContainer;
        private readonly IFileStorageService _fileStorageService;
        private readonly ILogPropsBuildHandler _logPropsBuildHandler;
        private readonly INavigationViewContext _navigationViewContext;

        #endregion

        #region Private Fields

        private bool _isInitialized;

        #endregion
    }
}
