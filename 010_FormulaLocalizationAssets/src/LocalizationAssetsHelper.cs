/*
 * Builds, once per process, a map from lowercased entry names in this assembly's WPF g.resources
 * bundle to their stored names, with .baml renamed to .xaml, then answers case-insensitive lookups
 * with a pack URI into this assembly. The static constructor fills the map before any lookup runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;

namespace Formula.Localization.Assets
{
    public static class LocalizationAssetsHelper
    {
        private const string LocalizationAssetsComponent = "pack://application:,,,/Formula.Localization.Assets;component";

        private static readonly IDictionary<string, string> _localizationAssetsResources;
        private static readonly Assembly _localizationAssembly;

        static LocalizationAssetsHelper()
        {
            _localizationAssembly = typeof(LocalizationAssetsHelper).Assembly;

            // Two entry names that differ only in case would make ToDictionary throw during type
            // initialization.
            _localizationAssetsResources = _localizationAssembly.GetManifestResourceNames()
                .Select(GetLocalizationResourcesNames)
                .SelectMany(x => x)
                .ToDictionary(x => x.Key, x => x.Value);
        }

        public static bool TryGetPath(string resourceName, out string resourcePath)
        {
            resourcePath = null;
            // Keys are lowercased, so "Views/Main.XAML" matches; null or empty input returns false
            // with a null path.
            string normalizedResourceName = resourceName?.ToLower();

            if (!string.IsNullOrEmpty(normalizedResourceName) &&
                _localizationAssetsResources.Keys.Contains(normalizedResourceName))
            {
                // Uses the stored casing: key "views/main.xaml" yields the component prefix plus
                // "/Views/Main.xaml".
                resourcePath = LocalizationAssetsComponent + "/" + _localizationAssetsResources[normalizedResourceName];
                return true;
            }

            return false;
        }

        private static KeyValuePair<string, string>[] GetLocalizationResourcesNames(string resourceName)
        {
            // Other manifest resources yield empty arrays, so SelectMany adds nothing for them.
            if (string.Equals(resourceName, "Formula.Localization.Assets.g.resources",
                StringComparison.OrdinalIgnoreCase))
            {
                using (Stream stream = _localizationAssembly.GetManifestResourceStream(resourceName))
                using (var reader = new ResourceReader(stream))
                {
                    return reader.OfType<DictionaryEntry>()
                        .Select(entry => ((string) entry.Key).Replace(".baml", ".xaml"))
                        .Select(x => new KeyValuePair<string, string>(x.ToLower(), x)).ToArray();
                }
            }

            return Array.Empty<KeyValuePair<string, string>>();
        }
    }
}
