/*
 * Gives the locale a game or a content should use for the client's locale. Two dictionaries hold
 * the mappings, one per game pod and one per content alias, and UpdateDictionary replaces each
 * wholesale. A lookup finds the key's mapping, then the entry for the client's locale; any miss
 * falls back to the client's locale. NcContentService uses the alias lookup to choose each
 * content's language.
 */
using System.Collections.Generic;
using System.Linq;

using Autofac;

using Formula.Data.Game;
using Formula.Data.Launcher;
using Formula.Data.Models;
using Formula.Domain;
using Formula.Services.Log.Handlers;

using Newtonsoft.Json;

namespace ZalvoMex.Services
{
    public class RegionSettingService : IRegionSettingService
    {
        Dictionary<GamePods, Dictionary<Locale, Locale>> _gameRegionSettingDictionary;
        private Dictionary<string, Dictionary<Locale, Locale>> _contentRegionSettingDictionary;
        /// <summary>
        /// The client's locale: that of the launcher's first supported language, the one language
        /// the program's config names.
        /// </summary>
        private readonly Locale _clientLocale;

        public RegionSettingService(LauncherAppConfig launcherAppConfig)
        {
            // A null language list gives Locale.None.
            _clientLocale = launcherAppConfig.SupportsLanguage?.FirstOrDefault().GetLocale() ?? Locale.None;
            _gameRegionSettingDictionary = new Dictionary<GamePods, Dictionary<Locale, Locale>>();
            _contentRegionSettingDictionary = new Dictionary<string, Dictionary<Locale, Locale>>();
        }

        /// <summary>
        /// The locale mapped for the client's locale; the client's own when no mapping names it.
        /// </summary>
        public Locale GetLocale(GamePods gamePod) => GetLocale(_gameRegionSettingDictionary, gamePod);

        /// <summary>
        /// A null alias gets the client locale directly, since a Dictionary lookup with a null key
        /// would throw.
        /// </summary>
        public Locale GetLocale(string configUri) => configUri == null ? _clientLocale : GetLocale(_contentRegionSettingDictionary, configUri);

        public void UpdateDictionary(Dictionary<GamePods, Dictionary<Locale, Locale>> dictionary)
        {
            // Null becomes an empty mapping, so lookups fall back to the client locale instead of
            // failing.
            _gameRegionSettingDictionary = dictionary ?? new Dictionary<GamePods, Dictionary<Locale, Locale>>();
        }

        public void UpdateDictionary(Dictionary<string, Dictionary<Locale, Locale>> dictionary)
        {
            _contentRegionSettingDictionary = dictionary ?? new Dictionary<string, Dictionary<Locale, Locale>>();
        }

        private Locale GetLocale<TKey>(Dictionary<TKey, Dictionary<Locale, Locale>> dictionary, TKey key)
        {
            // Example: with client locale X and mapping {X to Y}, the result is Y. A key with no
            // entry, a null inner map, or an inner map without X gives X.
            return dictionary.TryGetValue(key, out var regions) && regions != null && regions.TryGetValue(_clientLocale, out var locale)
                ? locale
                : _clientLocale;
        }
    }
}
