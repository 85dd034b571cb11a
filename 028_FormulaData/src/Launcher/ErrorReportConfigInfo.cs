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
    }
}
