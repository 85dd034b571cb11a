/*
 * Turns a JSON config's "bans" array into a list of BanConfig objects; callers use the base
 * class's string Parse, which deserializes the text and dispatches to this override.
 */
using System;
using System.Collections.Generic;
using Formula.Data.Modules;
using Newtonsoft.Json.Linq;

namespace Formula.Data.Configs
{
    public class BanConfigParser : ConfigParser<IList<BanConfig>>
    {
        public BanConfigParser(IConfigLogger configLogger) : base(configLogger)
        {
        }

        protected override IList<BanConfig> Parse(JObject jObject)
        {
            if (jObject == null)
                throw new ArgumentNullException(nameof(jObject));

            return jObject["bans"].ToObject<IList<BanConfig>>();
        }
    }
}
