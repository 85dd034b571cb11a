using System;
using System.Collections.Generic;
using System.Configuration;
using Formula.Services.Log.Handlers;
using Formula.Update;

namespace ZalvoMex.Services
{
    public partial class AppConfigurationService : IAppConfigurationService
    {
        /// <summary>
        /// Config file name and root element for app configuration.
        /// </summary>
        private const string PurpleDomeConfig = "PurpleDome.config";
        private const string ConfigurationElement = "configuration";
        private readonly IDictionary<string, string> _defaultDictionary;
        private readonly Lazy<ILogHandler> _lazyLogHandler;
    }
}
