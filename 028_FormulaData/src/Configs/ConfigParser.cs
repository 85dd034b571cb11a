/*
 * Base for JSON config parsers: the public Parse takes text, deserializes it to a JObject with
 * Json.NET and hands it to a virtual Parse that subclasses override, while the base override just
 * returns default(T). Protected helpers let subclasses pick out the part of a config that applies
 * to one service network or one service region. GetServiceNetworkObject takes the first matching
 * "serviceNetworks" entry, and GetServiceRegionObject merges every "serviceRegions" entry that
 * CheckServiceRegion accepts through ConcatAndDistinct. The IConfigLogger is required at
 * construction and reached through WriteLog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Formula.Data.Extensions;
using Formula.Data.Models;
using Formula.Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Formula.Data.Configs
{
    public class ConfigParser<T>
    {
        public ConfigParser(IConfigLogger configLogger) 
        {
            ConfigLogger = configLogger ?? throw new ArgumentNullException(nameof(configLogger));
        }

        protected IConfigLogger ConfigLogger { get; }

        public T Parse(string jsonString)
        {
            // Null or empty text is rejected here, before any deserialization is attempted.
            if(string.IsNullOrEmpty(jsonString))
                throw new ArgumentException("'jsonString' cannot be null or empty.");

            return Parse(JsonConvert.DeserializeObject<JObject>(jsonString));
        }

        protected virtual T Parse(JObject jObject)
        {
            return default;
        }

        /// <summary>
        /// Null groups are skipped; with two or more non-null groups they are folded left to right,
        /// where an empty side yields the other and otherwise SettingHelper.ConcatLeftPriority
        /// combines them; with at most one non-null group that group, or null, is returned as is.
        /// </summary>
        protected IEnumerable<JToken> ConcatAndDistinct(params IEnumerable<JToken>[] groups)
        {
            if (groups.Count(x => x != null) > 1)
            {
                return groups.Where(x => x != null)
                    .Aggregate((first, second) => 
                    {
                        if (first == null || !first.Any())
                            return second;

                        if (second == null || !second.Any())
                            return first;

                        return SettingHelper.ConcatLeftPriority(first, second);
                    })
                    .ToList();
            }

            return groups.FirstOrDefault(x => x != null);
        }

        /// <summary>
        /// A null entry is never accepted, and an entry with no "serviceRegion" object applies to
        /// every region; otherwise the region's enum name must appear in "include" (a missing
        /// include list counts as all) and not in "exclude". Example: include [A, B] with exclude
        /// [B] accepts A and rejects B and C.
        /// </summary>
        protected bool CheckServiceRegion(JToken jObject, ServiceRegionType serviceRegion)
        {
            if (jObject == null)
                return false;

            var serviceRegionObject = jObject.GetValueAsObject("serviceRegion");
            if (serviceRegionObject == null)
                return true;

            var serviceRegionString = serviceRegion.ToString();

            var include = serviceRegionObject.GetValueAsStringArray("include")?.Any(x => x == serviceRegionString) ?? true;
            var exclude = serviceRegionObject.GetValueAsStringArray("exclude")?.Any(x => x == serviceRegionString) ?? false;

            return include && !exclude;
        }

        protected JToken GetServiceNetworkObject(JToken jObject, ServiceNetwork serviceNetwork)
        {
            if (jObject == null)
                return null;

            var serviceNetworkString = serviceNetwork.ToString();
            // Only the first entry whose "serviceNetwork" equals the enum name is used; the result
            // is a new JObject built from GetPropertiesAndExcept on that key.
            var serviceNetworkObject = jObject.GetValueAsArray(ConfigKeys.ServiceNetworksRootKey)
                ?.FirstOrDefault(x => x.GetValueAsString(ConfigKeys.ServiceNetworkKey) == serviceNetworkString);

            if (serviceNetworkObject == null)
                return null;

            return new JObject(serviceNetworkObject.GetPropertiesAndExcept(ConfigKeys.ServiceNetworkKey));
        }

        protected JToken GetServiceRegionObject(JToken jObject, ServiceRegionType serviceRegion)
        {
            if (jObject == null)
                return null;

            var serviceRegionObjects = jObject.GetValueAsArray(ConfigKeys.ServiceRegionsRootKey)?.Where(x => CheckServiceRegion(x, serviceRegion)).ToList();
            // A missing regions array, or no entry accepted for this region, yields null rather
            // than an empty object.
            if (serviceRegionObjects == null || !serviceRegionObjects.Any())
                return null;

            // Each accepted entry contributes GetPropertiesAndExcept on the serviceRegion key, and
            // the groups are merged in array order into one object.
            var serviceRegionProperties = serviceRegionObjects.Select(x => x.GetPropertiesAndExcept(ConfigKeys.ServiceRegionKey)).ToArray();
            return new JObject(ConcatAndDistinct(serviceRegionProperties));
        }

        protected void WriteLog(string message) {

            ConfigLogger.WriteLog(message);
        }
    }
}
