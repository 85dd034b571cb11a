/*
 * Describes one stored file by its downloadUrl and an ISO-format creation time. That time can't be
 * a JSON null, because DateCreated is not nullable.
 */
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;


namespace Formula.Services.Platform.Data.Lime
{
    public sealed class CloudFileInfo
    {
        [JsonProperty("downloadUrl")]
        public Uri DownloadUri { get; set; }
        [JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime DateCreated { get; set; }
    }
}
