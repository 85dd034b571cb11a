/*
 * Groups localized system messages under one locale, with the list read from systemMessageList.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Formula.Services.Lime.Data
{
    public class LimeLocalizationMessageTable
    {
        public string Locale { get; set; }

        [JsonProperty("systemMessageList")]
        public IList<LimeLocalizationMessage> List { get; set; }
    }
}
