using Formula.Data.Launcher;
using Formula.Infrastructure.AWS.Models;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Formula.Infrastructure.AWS.Services
{
    /// <summary>
    /// クライアントアプリログファイル（圧縮済み）をAWSのS3バケットにアップロードヘルパ
    /// </summary>
    public class AWSFileUploader : IDisposable
    {
        /// <summary>
        /// AWS S3 設定
        /// </summary>
        private readonly ErrorReportConfigInfo _aWSS3ConfigInfo;

        /// <summary>
        /// 非同期タスクのキャンセルソース
        /// </summary>
        private CancellationTokenSource _cts;

        /// <summary>
        /// デフォルトのタイムアウトタイム
        /// </summary>
        private const int DefaultTimeout = 10;

        /// <summary>
        /// クライアントアプリログファイルアップローダ初期化します
        /// </summary>
        public AWSFileUploader(ErrorReportConfigInfo aWSS3ConfigInfo)
        {
            _aWSS3ConfigInfo = aWSS3ConfigInfo ?? throw new ArgumentNullException(nameof(aWSS3ConfigInfo));
        }

        /// <summary>
        /// リソースを解放する
        /// </summary>
        public void Dispose()
        {
            _cts?.Dispose();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Amazon S3 Server に圧縮したファイルをタイムアウト引数を設定可能
        /// </summary>
        /// <param name="files">アップロードしたいファイルリスみ</param>
        /// <param name="trackingId">S3に転送したファイル圧縮名</param>
        /// <param name="folderName">S3に転送した格納先フォルダ</param>
        /// <param name="onCompleted">アップロード成功時のアクション</param>
        /// <param name="onError">アップロードでエラーが発生されたときのアクション</param>
        /// <param name="timeoutSecond">アップロードタイムアウトをタイム（秒）で指定可能</param>
        /// <returns>非同期タスク</returns>
        public Task UploadAsync(
            IEnumerable<string> files,
            string trackingId,
            string folderName,
            Action<AWSUploadResult> onCompleted,
            Action<AWSUploadResult> onError = null,
            int timeoutSecond = DefaultTimeout)
        {
            // Each call replaces the previous source without disposing it, so one instance should
            // run one upload at a time.
            _cts = new CancellationTokenSource();
            var timeSpan = TimeSpan.FromSeconds(timeoutSecond);
            _cts.CancelAfter(timeSpan);

            // The delay shares the token, so when the timer fires at timeoutSecond (10 by default)
            // it ends as cancelled, the upload is cancelled too and reports through onError.
            var timeout = Task.Delay(timeSpan, _cts.Token);
            // WhenAny completes successfully whichever task finishes first; upload exceptions stay
            // inside the returned inner task and are not rethrown to the caller.
            return Task.WhenAny(
                UploadCoreAsync(files, trackingId, folderName, onCompleted, onError, _cts.Token),
                                timeout);
        }

        /// <summary>
        /// アップロード機能の本体
        /// </summary>
        /// <param name="logFiles">アップロードしたいファイルリスみ</param>
        /// <param name="trackingId">S3に転送したファイル圧縮名</param>
        /// <param name="folderName">S3に転送した格納先フォルダ</param>
        /// <param name="onCompleted">アップロード成功時のアクション</param>
        /// <param name="onError">アップロードでエラーが発生されたときのアクション</param>
        /// <param name="token">タスクキャンセルトークン</param>
        /// <returns>非同期タスク</returns>
        private async Task UploadCoreAsync(
            IEnumerable<string> logFiles,
            string trackingId,
            string folderName,
            Action<AWSUploadResult> onCompleted,
            Action<AWSUploadResult> onError,
            CancellationToken token)
        {
            // キャンセルするならタスククローズ
            if (token.IsCancellationRequested)
            {
                // Reached only when the token was already cancelled on entry, for example with a
                // timeout of zero or less.
                onError?.Invoke(new AWSUploadResult(trackingId, new Exception(nameof(token.IsCancellationRequested))));
                return;
            }

            // Argument checks run inside the async method, so a null fault lands on the inner task
            // that WhenAny does not surface.
            if (logFiles == null) { throw new ArgumentNullException(nameof(logFiles)); }
            if (trackingId == null) { throw new ArgumentNullException(nameof(trackingId)); }
            if (folderName == null) { throw new ArgumentNullException(nameof(folderName)); }
            if (onCompleted == null) { throw new ArgumentNullException(nameof(onCompleted)); }

            var awsS3 = new AWSS3Service(_aWSS3ConfigInfo);
            // The list copy is handed over because UploadLogAsync removes empty entries from it,
            // leaving the caller's sequence untouched.
            var result = await awsS3.UploadLogAsync(folderName, new List<string>(logFiles), trackingId, token).ConfigureAwait(false);

            if (result.HasError)
            {
                onError?.Invoke(result);
            }
            else
            {
                // Success and error callbacks are mutually exclusive, chosen only by whether the
                // result carries an exception.
                onCompleted(result);
            }

            _cts?.Dispose();
        }
    }
}
