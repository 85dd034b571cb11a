using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;

namespace Formula.Localization.Assets.Image
{
    /// <summary>
    ///     Represents a helper class for working with Localization image assets.
    /// </summary>
    public static class LocalizationImageAssetsHelper
    {
        private const string LocalizationImageAssetsComponent = "pack://application:,,,/Formula.Localization.Assets.Image;component";

        private static readonly IDictionary<string, string> _localizationImageAssetsResources;
        private static readonly Assembly _localizationAssembly;

        /// <summary>
        ///     Static constructor.
        /// </summary>
        static LocalizationImageAssetsHelper()
        {
            // The static constructor reads this field while building the dictionary below, so it
            // must be assigned before that query runs.
            _localizationAssembly = typeof(LocalizationImageAssetsHelper).Assembly;
            // Keys are lower-cased names and values keep the stored case; ToDictionary throws if
            // two entries differ only in case, which fails type initialization.
            _localizationImageAssetsResources = _localizationAssembly
                .GetManifestResourceNames()
                .Select(GetLocalizationResourcesNames)
                .SelectMany(x => x)
                .ToDictionary(x => x.Key, x => x.Value);
        }

        #region Public methods

        /// <summary>
        ///     Try to get resource path from the Formula.Localization.Assets.Image assembly.
        /// </summary>
        /// <param name="resourceName">The resource name to find.</param>
        /// <param name="resourcePath">The founded path to the resource.</param>
        /// <returns>Returns false if resource not found.</returns>
        public static bool TryGetPath(string resourceName, out string resourcePath)
        {
            resourcePath = null;
            // Lower-casing the lookup makes matching case-insensitive, because every key was
            // lower-cased when the table was built.
            string lowerResourceName = resourceName?.ToLower();

            if (!string.IsNullOrEmpty(lowerResourceName) && _localizationImageAssetsResources.Keys.Contains(lowerResourceName))
            {
                // The value, not the key, goes into the pack address, so the path keeps the case
                // it was stored with.
                resourcePath = $"{LocalizationImageAssetsComponent}/{_localizationImageAssetsResources[lowerResourceName]}";
                return true;
            }

            return false;
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        ///     Try to get all localization resources names from the given manifest resource of this assembly.
        /// </summary>
        /// <param name="resourceName">The name of the resource.</param>
        private static KeyValuePair<string, string>[] GetLocalizationResourcesNames(string resourceName)
        {
            // Only the WPF "g.resources" stream of this assembly holds component files; every
            // other manifest resource contributes an empty array.
            if (string.Equals(resourceName, $"{typeof(LocalizationImageAssetsHelper).Namespace}.g.resources", StringComparison.OrdinalIgnoreCase))
            {
                using (Stream resourceStream = _localizationAssembly.GetManifestResourceStream(resourceName))
                {
                    using (ResourceReader resourceReader = new ResourceReader(resourceStream))
                    {
                        // Compiled layouts are stored with a ".baml" extension, so it is swapped
                        // for ".xaml" and callers can ask for the name they wrote.
                        return resourceReader
                            .OfType<System.Collections.DictionaryEntry>()
                            .Select(entry => ((string)entry.Key).Replace(".baml", ".xaml"))
                            .Select(x => new KeyValuePair<string, string>(x.ToLower(), x))
                            .ToArray();
                    }
                }
            }

            return new KeyValuePair<string, string>[0];
        }

        #endregion Private methods
    }
}
