using Formula.Services.Log.Handlers;
using Formula.Storage;
using ZalvoMex.Handlers;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Runtime.CompilerServices;

namespace ZalvoMex.Services
{
    public partial class AdvertisementService : IAdvertisementService
    {
        /// <summary>
        /// Ad data guarded by a lock.
        /// </summary>
        private readonly IFileStorageService _fileStorageService;
        private readonly object _lock;
        private readonly ILogDHandler _logDHandler;
        private readonly ILogHandler _logHandler;
        private readonly INcContentService _ncContentService;
    }
}
