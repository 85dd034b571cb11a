/*
 * Reads the public field names of LogKeys and LogTrackers by reflection into two sets when an
 * instance is constructed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Formula.Services.Log.Keys
{
    public class KeyInfos
    {
        public KeyInfos()
        {
            this.LogKeysProperties = this.GetAllFields(typeof(LogKeys));
            this.LogTrackersProperties = this.GetAllFields(typeof(LogTrackers));
        }

        public HashSet<string> LogKeysProperties { get; }

        public HashSet<string> LogTrackersProperties { get; }

        private HashSet<string> GetAllFields(Type type)
        {
            var keys = new List<string>();
            if (type.BaseType != typeof(object))
            {
                // Base classes are read first; the HashSet drops repeated names.
                keys.AddRange(this.GetAllFields(type.BaseType));
            }

            // GetFields with no flags returns public fields, consts included, and only names are
            // kept: the set holds HeartBeat, not its value hb.
            keys.AddRange(type.GetFields().Select(x => x.Name));
            return new HashSet<string>(keys);
        }
    }
}
