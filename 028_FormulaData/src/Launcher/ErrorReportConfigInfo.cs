namespace Formula.Data.Launcher
{
    /// <summary>
    /// Storage bucket name, region and access key pair for error report uploads.
    /// </summary>
    public class ErrorReportConfigInfo
    {
        public string BucketName { get; set; }

        public string AccessKey { get; set; }

        public string SecretAccessKey { get; set; }

        public string BucketRegion { get; set; }

        /// <summary>
        /// Address of the storage service; null or empty sends to the bucket region's own host.
        /// </summary>
        public string ServiceUrl { get; set; }
    }
}
