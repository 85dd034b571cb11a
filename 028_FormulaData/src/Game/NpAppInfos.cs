/*
 * Maps AppInfoType keys to app info strings in a read-only dictionary built from JSON. Callers
 * look entries up by type directly, or by GameRegion through the AppInfoTypeAttribute on that
 * region. The OrDefault variants fall back to the first stored value when no entry matches.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Formula.Core.Extensions;
using Formula.Domain;
using Newtonsoft.Json;

namespace Formula.Data.Game
{
    public class NpAppInfos : ReadOnlyDictionary<AppInfoType, string>
    {
        [JsonConstructor]
        public NpAppInfos(IDictionary<AppInfoType, string> dictionary) : base(dictionary) { }

        public bool HasAppInfo(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }

            // Matching here ignores case, unlike the collection overload below.
            return Values.Any(x => string.Equals(x, value, StringComparison.OrdinalIgnoreCase));
        }
        
        public bool HasAppInfo(IEnumerable<string> values)
        {
            if (values == null)
            {
                throw new ArgumentNullException(nameof(values));
            }

            // Intersect uses the default string comparer, so this check is case-sensitive; a null
            // sequence throws instead of returning false.
            return Values.Intersect(values).Any();
        }

        public string GetAppInfo(AppInfoType? appInfoType)
        {
            if (appInfoType == null)
            {
                return null;
            }
            else if (ContainsKey((AppInfoType)appInfoType))
            {
                return this[(AppInfoType)appInfoType];
            }

            return null;
        }

        public string GetAppInfoOrDefault(AppInfoType? appInfoType)
        {
            // Falls back to the first value in enumeration order, or null when the dictionary is
            // empty.
            return GetAppInfo(appInfoType) ?? Values.FirstOrDefault();
        }

        public string GetAppInfo(GameRegion gameRegion)
        {
            // A region without the attribute gives a null type, and so a null result.
            var appInfoType = gameRegion.GetAttribute<AppInfoTypeAttribute>()?.AppInfoType;
            return GetAppInfo(appInfoType);
        }

        public string GetAppInfoOrDefault(GameRegion gameRegion)
        {
            var appInfoType = gameRegion.GetAttribute<AppInfoTypeAttribute>()?.AppInfoType;
            return GetAppInfoOrDefault(appInfoType);
        }
    }
}
