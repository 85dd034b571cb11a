using System.Collections.Generic;

using Autofac;

using Formula.Data.Game;
using Formula.Data.Models;
using Formula.Domain;
using Formula.Services.Log.Handlers;

using Newtonsoft.Json;

namespace ZalvoMex.Services
{
    /// <summary>
    /// Maps each game or content item to the locale used for a given client locale.
    /// </summary>
    public class RegionSettingService : IRegionSettingService
    {
        /// <summary>
        /// Keyed by game pod, then client locale to the locale to use.
        /// </summary>
        Dictionary<GamePods, Dictionary<Locale, Locale>> _gameRegionSettingDictionary;
        /// <summary>
        /// Same mapping keyed by content id.
        /// </summary>
        private Dictionary<string, Dictionary<Locale, Locale>> _contentRegionSettingDictionary;
    }
}
