/*
 * Builds a lookup of the entry names in this assembly's embedded
 * "Formula.Localization.g.resources" resource, with ".baml" names rewritten to ".xaml". The static
 * constructor fills it once, and Contains then checks names against it without regard to case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Resources;

namespace Formula.Localization
{
    public static class LocalizationResourceHelper
    {
        private static readonly IDictionary<string, string> _localizationResources;
        private static readonly Assembly _localizationAssembly;

        static LocalizationResourceHelper()
        {
            _localizationAssembly = typeof(LocalizationResourceHelper).Assembly;
            // Each manifest resource name becomes an array of entries, and these are flattened
            // into one dictionary keyed by lowercased name. If two entry names differ only by
            // case, ToDictionary throws and type initialization fails.
            _localizationResources = _localizationAssembly.GetManifestResourceNames()
                .Select(GetLocalizationResourcesNames)
                .SelectMany(x => x)
                .ToDictionary(x => x.Key, x => x.Value);
        }

        public static bool Contains(string resourceName)
        {
            // A null name returns false; otherwise "Views/Main.XAML" matches the stored key
            // "views/main.xaml".
            var key = resourceName?.ToLower();
            return key != null && _localizationResources.Keys.Contains(key);
        }

        private static KeyValuePair<string, string>[] GetLocalizationResourcesNames(string resourceName)
        {
            // Any other manifest resource adds no entries.
            if (string.Equals(resourceName, "Formula.Localization.g.resources", StringComparison.OrdinalIgnoreCase))
            {
                using (var manifestResourceStream = _localizationAssembly.GetManifestResourceStream(resourceName))
                {
                    using (var resourceReader = new ResourceReader(manifestResourceStream))
                    {
                        return resourceReader.OfType<System.Collections.DictionaryEntry>()
                            .Select(entry => ((string)entry.Key).Replace(".baml", ".xaml"))
                            .Select(x => new KeyValuePair<string, string>(x.ToLower(), x))
                            .ToArray();
                    }
                }
            }
            return Array.Empty<KeyValuePair<string, string>>();
        }
    }
}
