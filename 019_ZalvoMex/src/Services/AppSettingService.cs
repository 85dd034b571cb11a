using Anonymous;
using AutoMapper;
using Formula.Extensions.Collection;
using Formula.Extensions.Linq;
using Formula.Services.Log.Handlers;
using Formula.Storage;
using Formula.Storage.Extensions;
using ZalvoMex.Infrastructure;
using ZalvoMex.Models;
using ZalvoMex.Properties;
using PurpleStyles.Extensions.Reactive;
using PurpleStyles.Extensions.Threading.Tasks;
using System.Collections.Concurrent;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;

namespace ZalvoMex.Services
{
    /// <summary>
    /// Current settings by key, saved to file storage and mapped between models.
    /// </summary>
    public class AppSettingService
    {
        private readonly AppSettingMapping _appSettingMapping;
        private readonly ConcurrentDictionary<string, SettingObject> _currentSettings;
        private readonly IFileStorageService _fileStorageService;
        private readonly ILogHandler _logHandler;
        private readonly IMapper _mapper;
    }
}
