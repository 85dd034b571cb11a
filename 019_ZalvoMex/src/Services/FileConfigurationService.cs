using System.Collections.Generic;
using Formula.Core;
using Formula.Data.Game;
using Formula.Data.Launcher;
using Formula.Data.Menu;
using Formula.Data.Models;
using Formula.Domain;
using Formula.Services.Log.Handlers;

namespace ZalvoMex.Services
{
    /// <summary>
    /// Loads and refreshes launcher, game, menu, image, module, ban and terms configuration from
    /// JSON files, with a localization key cache.
    /// </summary>
    public class FileConfigurationService : IFileConfigurationService
    {
        /// <summary>
        /// Default game configuration file name, used when no identifier-specific file applies.
        /// </summary>
        private const string GameConfigFile = "GameConfig.json";
        /// <summary>
        /// Template name; "{Identifier}" is meant to be replaced with an identifier before the file
        /// is looked up.
        /// </summary>
        private const string GameConfigIdentifierFile = "GameConfig_{Identifier}.json";

        private const string LauncherAppConfigFile = "LauncherAppConfig.json";

        private const string MenuConfigFile = "MenuConfig.json";

        private const string ImageResourceConfigFile = "ImageResourceConfig.json";
        private const string ModuleConfigFile = "ModuleConfig.json";
        private const string BanConfigFile = "BanConfig.json";
        private const string TermsConfigFile = "TermsConfig.json";

        /// <summary>
        /// Version string held by the service; how it affects configuration loading is not shown
        /// here.
        /// </summary>
        private readonly string _purpleVersion;
        /// <summary>
        /// When true, localization keys are kept in the dictionary below rather than looked up
        /// again.
        /// </summary>
        private readonly bool _cacheLocalizationKey;
        /// <summary>
        /// Cache of localization keys; it is only meaningful while caching is enabled.
        /// </summary>
        private readonly Dictionary<string, string> _localizationKeyDictionary;
        private readonly ILogHandler _logHandler;
    }
}
