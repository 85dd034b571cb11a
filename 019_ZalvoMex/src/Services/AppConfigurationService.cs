using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Handlers;

namespace ZalvoMex.Services
{
    public partial class AppConfigurationService : IAppConfigurationService
    {
        /// <summary>
        /// Config file name and root element for app configuration.
        /// </summary>
        private const string PurpleDomeConfig = "PurpleDome.config";
        private const string ConfigurationElement = "configuration";
        /// <summary>
        /// The service region the user chose, by its ServiceRegionType name.
        /// </summary>
        public const string ServiceRegionKey = "ServiceRegion";
        private readonly IDictionary<string, string> _defaultDictionary;
        private readonly Lazy<ILogHandler> _lazyLogHandler;
        private readonly string _configPath;

        /// <summary>
        /// The store is PurpleDome.config beside the program unless a folder is given; values not
        /// in it fall back to the default dictionary.
        /// </summary>
        public AppConfigurationService(IDictionary<string, string> defaultDictionary, Lazy<ILogHandler> lazyLogHandler, string configDirectory = null)
        {
            _defaultDictionary = defaultDictionary ?? new Dictionary<string, string>();
            _lazyLogHandler = lazyLogHandler;
            _configPath = Path.Combine(configDirectory ?? AppDomain.CurrentDomain.BaseDirectory, PurpleDomeConfig);
        }

        public void Save(string key, string value)
        {
            var configuration = OpenConfiguration();
            var settings = configuration.AppSettings.Settings;
            if (settings[key] == null)
                settings.Add(key, value);
            else
                settings[key].Value = value;

            configuration.Save(ConfigurationSaveMode.Modified);
        }

        public string Get(string key)
        {
            var setting = OpenConfiguration().AppSettings.Settings[key];
            if (setting != null)
                return setting.Value;

            return _defaultDictionary.TryGetValue(key, out var value) ? value : null;
        }

        public void DeleteConfiguration()
        {
            if (!File.Exists(_configPath))
                return;

            File.Delete(_configPath);
            _lazyLogHandler?.Value.WriteLog($"[AppConfiguration] {PurpleDomeConfig} deleted.", LogType.Logger | LogType.Info);
        }

        /// <summary>
        /// A missing file opens as an empty <configuration> and is created on the first save.
        /// </summary>
        private Configuration OpenConfiguration()
        {
            var fileMap = new ExeConfigurationFileMap { ExeConfigFilename = _configPath };
            return ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
        }
    }
}
