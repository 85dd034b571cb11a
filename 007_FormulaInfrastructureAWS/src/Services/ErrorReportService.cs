/*
 * Zips a list of log files and uploads the archive to an S3 bucket with the AWS SDK, returning an
 * ErrorReportUploadResult instead of throwing for upload failures. The constructor builds the
 * client configuration once from ErrorReportConfigInfo; each UploadLogAsync call compresses
 * through CompressHelper, then UploadFileAsync creates a client and transfer utility for that
 * single upload and builds the object URL. The temporary zip is deleted afterwards whether the
 * upload succeeded or not.
 */
namespace Formula.Infrastructure.AWS.Services
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading;
    using System.Threading.Tasks;

    using Amazon;
    using Amazon.Runtime;
    using Amazon.S3;
    using Amazon.S3.Transfer;

    using Formula.Data.Launcher;
    using Formula.Infrastructure.AWS.Helpers;
    using Formula.Infrastructure.AWS.Models;

    /// <summary>
    /// AWS クラウドへファイルを送信するためのクラスです。
    /// </summary>
    public class ErrorReportService
    {
        /// <summary>
        /// Timeout values in seconds for the S3 client configuration: a request timeout and a limit
        /// for each read or write.
        /// </summary>
        private const int TimeoutInterval = 5;
        private const int ReadWriteTimeout = 10;
        private readonly AmazonS3Config _amazonS3Config;
        private readonly RegionEndpoint _bucketRegion;
        private readonly ErrorReportConfigInfo _errorReportConfigInfo;
        private IAmazonS3 _s3Client;

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorReportService"/> class.
        /// </summary>
        /// <param name="errorReportConfigInfo">エラーレポートの設定情報.</param>
        public ErrorReportService(ErrorReportConfigInfo errorReportConfigInfo)
        {
            this._errorReportConfigInfo = errorReportConfigInfo ?? throw new ArgumentNullException(nameof(errorReportConfigInfo));
            // The region is looked up by its system name from the configuration, such as
            // "ap-northeast-1", and the same region is used later to build the object URL.
            this._bucketRegion = RegionEndpoint.GetBySystemName(this._errorReportConfigInfo.BucketRegion);
            this._amazonS3Config = new AmazonS3Config
            {
                RegionEndpoint = this._bucketRegion,
                Timeout = TimeSpan.FromSeconds(TimeoutInterval),
                ReadWriteTimeout = TimeSpan.FromSeconds(ReadWriteTimeout)
            };
            if (!string.IsNullOrEmpty(this._errorReportConfigInfo.ServiceUrl))
            {
                // The service address takes the region endpoint's place; requests are still signed for the bucket region.
                this._amazonS3Config.ServiceURL = this._errorReportConfigInfo.ServiceUrl;
                this._amazonS3Config.AuthenticationRegion = this._errorReportConfigInfo.BucketRegion;
                // With a custom address, the bucket name goes in the request path instead of the
                // host name.
                this._amazonS3Config.ForcePathStyle = true;
            }
        }

        /// <summary>
        /// 指定されたファイルをアップロードします。
        /// </summary>
        /// <param name="uploadFolderName">アップロード先のフォルダ名.</param>
        /// <param name="pathList">アップロードするファイルパスリスト.</param>
        /// <param name="trackingId">アップロード対象のファイルを保存しているアカウントに紐づくトラッキングID.</param>
        /// <param name="cancellationToken">キャンセルトークン.</param>
        /// <returns>ログファイルアップロードに対する戻り値.</returns>
        public async Task<ErrorReportUploadResult> UploadLogAsync(string uploadFolderName, List<string> pathList, string trackingId, CancellationToken cancellationToken)
        {
            // Failures found before compressing carry a null tracking ID, so ToDictionary on them
            // returns only a null TrackingId entry.
            if (pathList == null)
            {
                return new ErrorReportUploadResult(null, new ArgumentNullException(nameof(pathList)));
            }

            // Null and empty paths are removed from the caller's list in place, so a list holding
            // only such entries then counts as empty.
            pathList.RemoveAll(string.IsNullOrEmpty);

            if (pathList.Count == 0)
            {
                return new ErrorReportUploadResult(null, new FileLoadException());
            }

            var compressFileName = string.Empty;
            FileInfo fi = null;

            try
            {
                // Any failure from here on, including a null trackingId rejected by
                // CompressZipFile, becomes a failure result with a null tracking ID.
                compressFileName = CompressHelper.CompressZipFile(trackingId, pathList);
                fi = new FileInfo(compressFileName);

                return await this.UploadFileAsync(uploadFolderName, fi, trackingId, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                return new ErrorReportUploadResult(null, ex);
            }
            finally
            {
                try
                {
                    // fi is still null if compression threw, and a failed delete is ignored so it
                    // cannot replace the result being returned.
                    fi?.Delete();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// ログファイルをクラウドへアップロードします。
        /// </summary>
        /// <param name="folderName">アップロード先のフォルダ名.</param>
        /// <param name="uploadFile">アップロードする対象のファイル情報.</param>
        /// <param name="trackingId">アップロード対象のファイルを保存しているアカウントに紐づくトラッキングID.</param>
        /// <param name="cancellationToken">キャンセルトークン.</param>
        /// <returns>ログファイルアップロードに対する戻り値.</returns>
        private async Task<ErrorReportUploadResult> UploadFileAsync(string folderName, FileInfo uploadFile, string trackingId, CancellationToken cancellationToken)
        {
            if (folderName == null)
            {
                throw new ArgumentNullException(nameof(folderName));
            }

            if (uploadFile == null)
            {
                throw new ArgumentNullException(nameof(uploadFile));
            }

            // Objects are grouped by upload folder and local date, e.g. folder "logs" and zip
            // "T1_user.zip" give the key "logs/<yyyyMMdd>/T1_user.zip".
            var saveFolderPath = $"{folderName}/{DateTime.Now:yyyyMMdd}/";

            // A new client is created and disposed for each upload, using the access keys from
            // configuration; the field refers to it only during this call.
            using (this._s3Client = new AmazonS3Client(this._errorReportConfigInfo.AccessKey, this._errorReportConfigInfo.SecretAccessKey, this._amazonS3Config))
            {
                TransferUtility transferUtility = null;

                try
                {
                    transferUtility = new TransferUtility(this._s3Client);
                    await transferUtility.UploadAsync(uploadFile.FullName, this._errorReportConfigInfo.BucketName, saveFolderPath + uploadFile.Name, cancellationToken).ConfigureAwait(false);

                    // The URL always takes the virtual-hosted S3 form built from bucket name and
                    // region, even when a custom service address is configured.
                    var url = $"https://{this._errorReportConfigInfo.BucketName}.s3.{this._bucketRegion.SystemName}.amazonaws.com/{saveFolderPath}{uploadFile.Name}";

                    return new ErrorReportUploadResult(trackingId, uploadFile.Name, saveFolderPath, url);
                }
                catch (AmazonS3Exception ex)
                {
                    // 認証エラー等
                    return new ErrorReportUploadResult(trackingId, ex);
                }
                catch (Exception ex)
                {
                    // Other failures, such as cancellation through the token or a timeout, also
                    // become a failure result carrying the tracking ID.
                    return new ErrorReportUploadResult(trackingId, ex);
                }
                finally
                {
                    transferUtility?.Dispose();
                }
            }
        }
    }
}
