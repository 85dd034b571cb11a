using Formula.Services.Log.Handlers;
using Formula.Storage;

namespace ZalvoMex.Infrastructure {
    public class NcClientFactory : INcClientFactory {

        #region Private Readonly Fields

        private readonly IFileStorageService _fileStorageService;
        private readonly ILogHandler _logHandler;

        #endregion
    }
}
