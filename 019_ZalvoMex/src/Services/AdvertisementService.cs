/*
 * An advertisement service that holds file storage, two log handlers, a content service and a lock
 * object, all set by the constructor. Each dependency is stored as given, with no null checks.
 */
using System;
using System.Threading.Tasks;
using Formula.Data.Game;
using Formula.Services.Log.Handlers;
using Formula.Storage;
using ZalvoMex.Core.Enums;
using ZalvoMex.Handlers;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Runtime.CompilerServices;

namespace ZalvoMex.Services
{
    public partial class AdvertisementService : IAdvertisementService
    {
        private readonly IFileStorageService _fileStorageService;
        private readonly object _lock;
        private readonly ILogDHandler _logDHandler;
        private readonly ILogHandler _logHandler;
        private readonly INcContentService _ncContentService;

        public AdvertisementService(IFileStorageService fileStorageService, ILogDHandler logDHandler, ILogHandler logHandler, INcContentService ncContentService)
        {
            _fileStorageService = fileStorageService;
            // A fresh lock per instance, so locking on it orders work within this service only.
            _lock = new object();
            _logDHandler = logDHandler;
            _logHandler = logHandler;
            _ncContentService = ncContentService;
        }

        // Nothing in the program shows an ad popup yet, and no popup view stands anywhere.
        public Task ShowWhenAvailableAsync(AdvertisementKinds advertisementKinds) => throw new NotSupportedException();

        public Task ShowPurpleLivePopupAsync(GamePods gamePod) => throw new NotSupportedException();
    }
}
