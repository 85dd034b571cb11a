/*
 * ConfigParser subclass that turns a parsed JSON object into the TermsConfig list under its
 * "terms" key, and Json.NET builds each entry through TermsConfig's JsonConstructor.
 */
using Formula.Data.Modules;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace Formula.Data.Configs
{

    public class TermsConfigParser : ConfigParser<IList<TermsConfig>>
    {
        public TermsConfigParser(IConfigLogger configLogger) : base(configLogger)
        {
        }

        protected override IList<TermsConfig> Parse(JObject jObject)
        {
            if (jObject == null) throw new ArgumentNullException(nameof(jObject));

            return jObject["terms"].ToObject<IList<TermsConfig>>();
        }
    }
}
