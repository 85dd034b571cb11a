using System;
using System.IO;
using System.Threading.Tasks;
using Formula.Data.Launcher;
using Formula.Infrastructure.AWS.Models;
using Formula.Infrastructure.AWS.Services;
using Xunit;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.LogBackends
{
    // The S3 endpoint comes from the SDK's process-wide AWS_ENDPOINT_URL_S3 setting.
    [CollectionDefinition(nameof(S3EndpointCollection), DisableParallelization = true)]
    public class S3EndpointCollection { }

    [Collection(nameof(S3EndpointCollection))]
    public class ErrorReportFileUploaderTests
    {
        private static readonly ErrorReportConfigInfo Config = new ErrorReportConfigInfo
        {
            BucketName = "reports", AccessKey = "AKIDTEST", SecretAccessKey = "secret", BucketRegion = "us-east-1"
        };

        private static async Task<ErrorReportUploadResult> UploadAsync(LocalHttpServer server, params string[] files)
        {
            Environment.SetEnvironmentVariable("AWS_ENDPOINT_URL_S3", server.BaseUri);
            try
            {
                var done = new TaskCompletionSource<ErrorReportUploadResult>();
                using (var uploader = new ErrorReportFileUploader(() => Config))
                {
                    await uploader.UploadAsync(files, "track-1", "purple", r => done.TrySetResult(r), r => done.TrySetResult(r));
                }

                return await done.Task;
            }
            finally
            {
                Environment.SetEnvironmentVariable("AWS_ENDPOINT_URL_S3", null);
            }
        }

        [Fact]
        public async Task A_refused_upload_and_an_empty_file_list_come_back_through_onError()
        {
            using (var server = new LocalHttpServer(r => (403, "<Error><Code>AccessDenied</Code><Message>denied</Message></Error>")))
            {
                var log = Path.GetTempFileName();
                var refused = await UploadAsync(server, log);
                File.Delete(log);
                Assert.Equal("track-1", refused.TrackingId);
                Assert.IsType<Amazon.S3.AmazonS3Exception>(refused.ExceptionData);

                var empty = await UploadAsync(server, "", null);
                Assert.Null(empty.TrackingId);
                Assert.IsType<FileLoadException>(empty.ExceptionData);
                Assert.Equal(new[] { "TrackingId" }, empty.ToDictionary().Keys);
            }
        }
    }
}
