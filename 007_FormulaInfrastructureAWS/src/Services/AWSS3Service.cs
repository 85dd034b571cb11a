/*
 * Zips a set of files and uploads the archive to an S3 bucket, returning an AWSUploadResult
 * instead of throwing for most failures. The constructor builds one client config from the
 * configured region, with a 5-second timeout and a 10-second read/write timeout. UploadLogAsync
 * filters the paths, compresses them through CompressHelper, passes the zip to UploadFileAsync and
 * then deletes the local archive. UploadFileAsync creates a new S3 client on each call, and the
 * using block disposes it.
 */
using Amazon;
using Amazon.Runtime;
using Amazon.S3;
using Amazon.S3.Transfer;
using Formula.Data.Launcher;
using Formula.Infrastructure.AWS.Helpers;
using Formula.Infrastructure.AWS.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Formula.Infrastructure.AWS.Services
{
    /// <summary>
    /// AWS S3（公開）関連サービス
    /// </summary>
    public class AWSS3Service
    {
        /// <summary>
        /// AWS S3 接続タイムアウト（秒）
        /// </summary>
        private const int AWSTimeoutInterval = 5;

        /// <summary>
        /// AWS S3 アップロードタイムアウト（秒）
        /// </summary>
        private const int AWSReadWriteTimeout = 10 * 1;

        /// <summary>
        /// AWS S3 設定情報
        /// </summary>
        private readonly AmazonS3Config _amazonS3Config;

        /// <summary>
        /// AWS S3 接続リージョンエンドポイント
        /// </summary>
        private readonly RegionEndpoint _bucketRegion;

        /// <summary>
        /// AWS S3 接続設定
        /// </summary>
        private readonly ErrorReportConfigInfo _configInfo;

        /// <summary>
        /// AWS S3 クライアント
        /// </summary>
        private IAmazonS3 _s3Client;

        /// <summary>
        /// AWSS3Service 初期化
        /// </summary>
        public AWSS3Service(ErrorReportConfigInfo info)
        {
            _configInfo = info ?? throw new ArgumentNullException(nameof(info));
            // BucketRegion must be a region system name such as "ap-northeast-1"; the same value
            // is reused later to build the object URL.
            _bucketRegion = RegionEndpoint.GetBySystemName(_configInfo.BucketRegion);
            _amazonS3Config = new AmazonS3Config()
            {
                RegionEndpoint = _bucketRegion,
                Timeout = TimeSpan.FromSeconds(AWSTimeoutInterval),
                ReadWriteTimeout = TimeSpan.FromSeconds(AWSReadWriteTimeout),
            };
        }

        /// <summary>
        /// ログファイルをアップロード
        /// </summary>
        /// <param name="uploadFolderName">アップ先：ダディーフォルダ名</param>
        /// <param name="pathList">ファイルパス</param>
        /// <param name="trackingId">追跡ID（アプリID）</param>
        /// <param name="cancellationToken">キャンセルトークン</param>
        /// <returns>アップロード実行結果</returns>
        public async Task<AWSUploadResult> UploadLogAsync(string uploadFolderName, List<string> pathList, string trackingId, CancellationToken cancellationToken)
        {
            // A null list gives a failure result with a null tracking ID rather than an exception,
            // so callers must check HasError.
            if (pathList == null)
            {
                return new AWSUploadResult(null, new ArgumentNullException(nameof(pathList)));
            }

            // Null and empty entries are removed from the caller's list in place, so ["a.log", "",
            // null] becomes ["a.log"].
            pathList.RemoveAll(@file => string.IsNullOrEmpty(@file));

            // A list that held only blanks is reported as a FileLoadException result.
            if (pathList.Count == 0)
            {
                return new AWSUploadResult(null, new FileLoadException());
            }

            // Any exception from compression or the FileInfo setup reaches the catch below.
            var fileName = string.Empty;
            try
            {
                // 対象ファイルをZip圧縮
                fileName = CompressHelper.CompressZipFile(trackingId, pathList);
                var uploadZipFile = new FileInfo(fileName);

                // Uploadを実施
                var uploadResult = await this.UploadFileAsync(uploadFolderName, uploadZipFile, trackingId, cancellationToken).ConfigureAwait(false);

                // 処理後 : 圧縮ファイルを削除
                uploadZipFile.Delete();

                // UploadFileAsync returns transfer errors as results, so the zip is still deleted
                // after a failed transfer.
                return uploadResult;
            }
            catch (Exception ex)
            {
                // Results from this catch have a null TrackingId, unlike the results
                // UploadFileAsync builds itself.
                return new AWSUploadResult(null, ex);
            }
        }

        /// <summary>
        /// 1つファイルをアップロードする
        /// </summary>
        /// <param name="folderName">アップ先ダディーフォルダ名</param>
        /// <param name="uploadFile">アップするファイル</param>
        /// <param name="trackingId">追跡ID</param>
        /// <param name="cancellationToken">キャンセルトークン</param>
        /// <returns>アップロード実行結果</returns>
        private async Task<AWSUploadResult> UploadFileAsync(string folderName, FileInfo uploadFile, string trackingId, CancellationToken cancellationToken)
        {
            // These throws are not caught in this method; UploadLogAsync's catch turns them into
            // failure results.
            if (folderName == null) { throw new ArgumentNullException(nameof(folderName)); }
            if (uploadFile == null) { throw new ArgumentNullException(nameof(uploadFile)); }

            // Keys are grouped by local date, so folder "logs" and file "abc.zip" give the key
            // "logs/<8-digit date>/abc.zip".
            var saveFolderPath = $"{folderName}/{DateTime.Now.ToString("yyyyMMdd")}/";

            // AWS s3にUploadするモデルを作成する
            using (_s3Client = new AmazonS3Client(
                _configInfo.AccessKey,
                _configInfo.SecretAccessKey,
                _amazonS3Config))
            {
                // Declared outside the try so the finally block can dispose it even when
                // construction or the upload throws.
                TransferUtility transferUtility = null;

                try
                {
                    // 転送を実施
                    transferUtility = new TransferUtility(_s3Client);
                    // When the caller's token is cancelled, the resulting exception is caught
                    // below and comes back as an error result.
                    await transferUtility
                        .UploadAsync(uploadFile.FullName, _configInfo.BucketName, saveFolderPath + uploadFile.Name, cancellationToken)
                        .ConfigureAwait(false);

                    // アップ後の公開URLを返す
                    var objectUrl = $"https://{_configInfo.BucketName}.s3.{_bucketRegion.SystemName}.amazonaws.com/{saveFolderPath}{uploadFile.Name}";

                    // The URL is assembled locally in virtual-hosted style from the bucket and
                    // region names; it is not returned by S3.
                    return new AWSUploadResult(trackingId, uploadFile.Name, saveFolderPath, objectUrl);
                }
                catch (AmazonS3Exception amazonS3Exception)
                {
                    // Both catch blocks produce the same result shape: a tracking ID plus the
                    // exception.
                    return new AWSUploadResult(trackingId, amazonS3Exception);
                }
                catch (Exception e)
                {
                    return new AWSUploadResult(trackingId, e);
                }
                finally
                {
                    // The transfer utility is disposed before the using block disposes the client.
                    transferUtility?.Dispose();
                }
            }
        }
    }
}
