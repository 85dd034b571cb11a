/*
 * Reads JSON configuration files from one folder and turns each into configuration objects, either
 * through a parser with its own tagged logger or directly through Json.NET. Every Update method
 * goes through TryReadConfig, which remembers the last text handed out for each file and key. An
 * Update method therefore returns true with fresh output only when the file exists and its text
 * has changed, or when isForce is set for game configs; otherwise its out value stays null.
 * LoadLauncherAppConfig bypasses that cache, and ClearCache forgets all stored texts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Formula.Core;
using Formula.Data.Configs;
using Formula.Data.Extensions;
using Formula.Data.Game;
using Formula.Data.ImageResource;
using Formula.Data.Launcher;
using Formula.Data.Menu;
using Formula.Data.Models;
using Formula.Data.Modules;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Handlers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZalvoMex.Services
{
    public class FileConfigurationService : IFileConfigurationService
    {
        private const string GameConfigFile = "GameConfig.json";
        /// <summary>
        /// The placeholder is replaced with the region type name, so a region type named X gives
        /// GameConfig_X.json.
        /// </summary>
        private const string GameConfigIdentifierFile = "GameConfig_{Identifier}.json";

        private const string LauncherAppConfigFile = "LauncherAppConfig.json";

        private const string MenuConfigFile = "MenuConfig.json";

        private const string ImageResourceConfigFile = "ImageResourceConfig.json";
        private const string ModuleConfigFile = "ModuleConfig.json";
        private const string BanConfigFile = "BanConfig.json";
        private const string TermsConfigFile = "TermsConfig.json";

        /// <summary>
        /// Version string held by the service; it tags the launcher configuration log lines.
        /// </summary>
        private readonly string _purpleVersion;
        /// <summary>
        /// When false, TryReadConfig neither reads nor fills the dictionary, so every Update call
        /// on an existing file returns true.
        /// </summary>
        private readonly bool _cacheLocalizationKey;
        /// <summary>
        /// Last text read per configuration key (file, network and region); it is only meaningful
        /// while caching is enabled.
        /// </summary>
        private readonly Dictionary<string, string> _localizationKeyDictionary;
        private readonly ILogHandler _logHandler;
        /// <summary>
        /// Folder the configuration files are read from: beside the program unless given.
        /// </summary>
        private readonly string _configDirectory;

        public FileConfigurationService(ILogHandler logHandler, string purpleVersion, bool cacheLocalizationKey = true, string configDirectory = null)
        {
            _logHandler = logHandler;
            _purpleVersion = purpleVersion;
            _cacheLocalizationKey = cacheLocalizationKey;
            _localizationKeyDictionary = new Dictionary<string, string>();
            // BaseDirectory is the folder the program was loaded from.
            _configDirectory = configDirectory ?? AppDomain.CurrentDomain.BaseDirectory;
        }

        public void ClearCache()
        {
            // After this, the next Update call of each kind returns true whenever its file exists,
            // even if the text is unchanged.
            _localizationKeyDictionary.Clear();
        }

        /// <summary>
        /// The launcher configuration is required: a missing file throws.
        /// </summary>
        public LauncherAppConfig LoadLauncherAppConfig(ServiceNetwork serviceNetwork, ServiceRegion serviceRegion)
        {
            var path = Path.Combine(_configDirectory, LauncherAppConfigFile);
            // Unlike the Update methods, this path does not log and does not record the text in
            // the cache, so a following UpdateLauncherAppConfig with the same text still returns
            // true.
            if (!File.Exists(path))
                throw new FileNotFoundException($"[Config] {LauncherAppConfigFile} not found.", path);

            return ParseLauncherAppConfig(serviceNetwork, serviceRegion, File.ReadAllText(path));
        }

        public bool UpdateGameConfig(ServiceNetwork serviceNetwork, ServiceRegion serviceRegion, out IList<IGameConfig> gameConfigs, bool isForce = false)
        {
            gameConfigs = null;
            // A region-specific file, when present, takes the place of the default one.
            var fileName = GameConfigIdentifierFile.Replace("{Identifier}", serviceRegion.RegionType.ToString());
            // If neither file exists, TryReadConfig logs GameConfig.json as not found and returns
            // false.
            if (!File.Exists(Path.Combine(_configDirectory, fileName)))
                fileName = GameConfigFile;

            // The key holds both network and region, so a change of either gives fresh configs
            // even when the file text is the same.
            if (!TryReadConfig(fileName, $"{serviceNetwork}_{serviceRegion.RegionType}", isForce, out var json))
                return false;

            gameConfigs = new GameConfigParser(serviceNetwork, CreateConfigLogger("Game", serviceNetwork.ToString())).Parse(json);
            return true;
        }

        public bool UpdateImageResourceConfig(ServiceRegion serviceRegion, out IEnumerable<ImageResourceConfig> imageResourceConfigs)
        {
            imageResourceConfigs = null;
            // The key holds only the region, so with the same text a different network alone does
            // not produce new output.
            if (!TryReadConfig(ImageResourceConfigFile, serviceRegion.RegionType.ToString(), false, out var json))
                return false;

            imageResourceConfigs = new ImageResourceConfigParser(CreateConfigLogger("ImageResource")).Parse(json);
            return true;
        }

        public bool UpdateLauncherAppConfig(ServiceNetwork serviceNetwork, ServiceRegion serviceRegion, out LauncherAppConfig launcherAppConfig)
        {
            launcherAppConfig = null;
            if (!TryReadConfig(LauncherAppConfigFile, $"{serviceNetwork}_{serviceRegion.RegionType}", false, out var json))
                return false;

            launcherAppConfig = ParseLauncherAppConfig(serviceNetwork, serviceRegion, json);
            return true;
        }

        public bool UpdateMenuConfig(ServiceRegion serviceRegion, out MenuConfig menuConfig)
        {
            menuConfig = null;
            if (!TryReadConfig(MenuConfigFile, serviceRegion.RegionType.ToString(), false, out var json))
                return false;

            // Json.NET throws on malformed text. By this point TryReadConfig has already stored
            // that text, so an unchanged file returns false on the next call.
            menuConfig = JsonConvert.DeserializeObject<MenuConfig>(json);
            return true;
        }

        /// <summary>
        /// Modules are listed per service network, under "modules" of the matching serviceNetworks entry.
        /// </summary>
        public bool UpdateModuleConfig(ServiceNetwork serviceNetwork, ServiceRegion serviceRegion, out IList<IModuleConfig> moduleConfigs)
        {
            moduleConfigs = null;
            if (!TryReadConfig(ModuleConfigFile, $"{serviceNetwork}_{serviceRegion.RegionType}", false, out var json))
                return false;

            var serviceNetworkString = serviceNetwork.ToString();
            // Each step can yield null: no root array, no entry whose network string equals the
            // enum name, or no modules array.
            var modules = JObject.Parse(json).GetValueAsArray(ConfigKeys.ServiceNetworksRootKey)
                ?.FirstOrDefault(x => x.GetValueAsString(ConfigKeys.ServiceNetworkKey) == serviceNetworkString)
                ?.GetValueAsArray("modules");
            // Any of those null cases ends in an empty list, and the method still returns true.
            moduleConfigs = modules?.Select(x => (IModuleConfig)x.ToObject<ModuleConfig>()).ToList() ?? new List<IModuleConfig>();
            return true;
        }

        public bool UpdateBanConfig(ServiceRegion serviceRegion, out IList<BanConfig> banConfigs)
        {
            banConfigs = null;
            if (!TryReadConfig(BanConfigFile, serviceRegion.RegionType.ToString(), false, out var json))
                return false;

            banConfigs = new BanConfigParser(CreateConfigLogger("Ban")).Parse(json);
            return true;
        }

        public bool UpdateTermsConfig(ServiceRegion serviceRegion, out IList<TermsConfig> termsConfigs)
        {
            termsConfigs = null;
            if (!TryReadConfig(TermsConfigFile, serviceRegion.RegionType.ToString(), false, out var json))
                return false;

            termsConfigs = new TermsConfigParser(CreateConfigLogger("Terms")).Parse(json);
            return true;
        }

        private LauncherAppConfig ParseLauncherAppConfig(ServiceNetwork serviceNetwork, ServiceRegion serviceRegion, string json)
        {
            // The logger is tagged with Launcher, the network name and the version. A null or
            // empty version is dropped by CreateConfigLogger.
            return new LauncherAppConfigParser(serviceNetwork, serviceRegion.RegionType, CreateConfigLogger("Launcher", serviceNetwork.ToString(), _purpleVersion)).Parse(json);
        }

        /// <summary>
        /// Reads one file; false when it is missing, or when caching is on and its text for this key
        /// is the one already handed out (unless forced).
        /// </summary>
        private bool TryReadConfig(string fileName, string key, bool isForce, out string json)
        {
            json = null;
            var path = Path.Combine(_configDirectory, fileName);
            // A missing file is logged as an error every time it is asked for.
            if (!File.Exists(path))
            {
                _logHandler.WriteLog($"[Config] {fileName} not found: {path}", LogType.Logger | LogType.Error);
                return false;
            }

            var text = File.ReadAllText(path);
            // For MenuConfig.json and region type X the key is MenuConfig.json_X. Network-keyed
            // files add the network, as in GameConfig.json_N_X, and the region-specific game file
            // keeps its own name.
            var cacheKey = $"{fileName}_{key}";
            // Whole texts are compared, so any edit, even to whitespace, counts as new.
            if (_cacheLocalizationKey && !isForce && _localizationKeyDictionary.TryGetValue(cacheKey, out var cached) && cached == text)
                return false;

            // With caching on, the text is stored even when isForce skipped the comparison, so the
            // next unforced call compares against it.
            if (_cacheLocalizationKey)
                _localizationKeyDictionary[cacheKey] = text;

            json = text;
            return true;
        }

        private IConfigLogger CreateConfigLogger(params string[] props)
        {
            // For ("Launcher", "N", null) the logger gets ["Launcher", "N"]; null and empty tags
            // are removed.
            return new ConfigLogger(_logHandler, props.Where(x => !string.IsNullOrEmpty(x)).ToArray());
        }
    }
}
