/*
 * FIDO status reply: user_infos becomes Items, each with a registration time and an alias;
 * FidoService treats a non-empty list as in use.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.SecondaryAuth
{
    public class FidoStatusItem
    {
        public DateTime Registered { get; set; }
        public string Alias { get; set; }
    }

    public class FidoStatusResult
    {
        [JsonProperty(PropertyName = "user_infos")]
        public IEnumerable<FidoStatusItem> Items { get; set; }
    }
}
