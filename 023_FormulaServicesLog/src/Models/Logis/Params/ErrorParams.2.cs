/*
 * Holds error details as settable strings and flags, plus one helper that copies an upload result
 * dictionary into ObjectURL, FileName and SavedFolderPath.
 */
using System.Collections.Generic;

namespace Formula.Services.Log.Models.Logis.Params
{
    public class ErrorParams
    {
        public string FileName { get; set; }
        public string SavedFolderPath { get; set; }
        public string ObjectURL { get; set; }
        public string BackOffResult { get; set; }
        public string TrackingId { get; set; }
        public string MethodName { get; set; }
        public string Message { get; set; }
        public string StackTrace { get; set; }
        public string PhysicalAddress { get; set; }
        public bool IsPhysicalAddress { get; set; }
        public bool IsNetworkInterface { get; set; }
        public string InnerException { get; set; }
        public string GameId { get; set; }
        public string UserId { get; set; }
        public string Error { get; set; }
        public string AppId { get; set; }
        public string AppConfigType { get; set; }

        public void SetAwsUploadResult(IDictionary<string, string> awsUploadResult)
        {
            if(awsUploadResult == null) return;

            // A null dictionary changes nothing. When a key is missing, TryGetValue yields null,
            // and that null then overwrites any earlier value of the matching property.
            awsUploadResult.TryGetValue("ObjectURL", out var url);
            awsUploadResult.TryGetValue("FileName", out var fileName);
            awsUploadResult.TryGetValue("SavedFolderPath", out var savedFolderPath);
            ObjectURL = url;
            FileName = fileName;
            SavedFolderPath = savedFolderPath;
        }
    }
}
