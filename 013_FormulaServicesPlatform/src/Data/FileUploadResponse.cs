/*
 * Holds an upload reply: an auth type and per-file results, plus every error field inherited from
 * ErrorResultBase.
 */
using System;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
    public class FileUploadItem
    {
        [JsonProperty("download_url")]
        public Uri DownloadUri { get; set; }

        [JsonProperty("view_url")]
        public Uri ViewUri { get; set; }

        /// <summary>
        /// Has no JsonProperty, so Json.NET binds this by the property name Extension.
        /// </summary>
        public string Extension { get; set; }

        /// <summary>
        /// expire_at stays a raw string; no date parsing happens here.
        /// </summary>
        [JsonProperty("expire_at")]
        public string ExpireAt { get; set; }

        [JsonProperty("auth_key")]
        public string AuthKey { get; set; }
    }

    public sealed class FileUploadResponse : ErrorResultBase
    {
        [JsonProperty("auth_type")]
        public string AuthType { get; set; }

        [JsonProperty("upload_result_list")]
        public FileUploadItem[] UploadResultList { get; set; }
    }
}
