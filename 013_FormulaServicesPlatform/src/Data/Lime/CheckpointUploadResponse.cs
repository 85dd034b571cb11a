/*
 * Carries the uploadUrl returned for a checkpoint upload, parsed as a Uri.
 */
using System;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Lime
{
    public sealed class CheckpointUploadResponse
    {
        [JsonProperty("uploadUrl")]
        public Uri UploadUri { get; set; }
    }
}
