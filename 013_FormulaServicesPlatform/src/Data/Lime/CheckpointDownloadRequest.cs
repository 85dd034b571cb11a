/*
 * Immutable request for a checkpoint download, with both values set once through the constructor.
 */
using System;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Lime
{
    public sealed class CheckpointDownloadRequest
    {
        public CheckpointDownloadRequest(string appGroupCode, Uri downloadUri = null)
        {
            AppGroupCode = appGroupCode;
            DownloadUri  = downloadUri;
        }

        /// <summary>
        /// AppGroupCode is marked JsonIgnore, so it never reaches the request body; only
        /// downloadUrl is written.
        /// </summary>
        [JsonIgnore]
        public string AppGroupCode { get; }

        [JsonProperty("downloadUrl")]
        public Uri DownloadUri { get; }
    }
}
