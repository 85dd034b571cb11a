using AutoMapper;
using Formula.Services.Log.Handlers;
using Formula.Storage;
using ZalvoMex.Infrastructure;
using ZalvoMex.Models;
using ZalvoMex.Properties;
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

        public AppSettingService(IFileStorageService fileStorageService, ILogHandler logHandler, AppSettingMapping appSettingMapping)
        {
            _fileStorageService = fileStorageService;
            _logHandler = logHandler;
            _appSettingMapping = appSettingMapping;
            _currentSettings = new ConcurrentDictionary<string, SettingObject>();
        }

        /// <summary>
        /// The current setting under a key (by default its type name): read once from file storage,
        /// or a fresh one when none is stored; each change to it is saved under the same key, then
        /// handed to the property's handler (AppSettingMapping).
        /// </summary>
        public T GetSetting<T>(string key = null) where T : SettingObject, new()
        {
            return (T)_currentSettings.GetOrAdd(key ?? typeof(T).Name, k =>
            {
                var setting = _fileStorageService.GetObjectOrDefaultValueSync(k, () => new T());
                setting.SettingChanged += (s, e) =>
                {
                    SaveSetting(k, setting);
                    _appSettingMapping.Handle(setting, e.PropertyName);
                };
                return setting;
            });
        }

        public void SaveSetting<T>(string key, T setting) where T : SettingObject
        {
            _fileStorageService.AddOrUpdateObjectSync(key, setting);
            _logHandler.WriteLog($"[AppSettingService] {key} saved");
        }
    }
}
