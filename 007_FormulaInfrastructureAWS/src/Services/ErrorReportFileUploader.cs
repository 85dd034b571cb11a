/*
 * Runs an error report upload in the background under a time limit and reports the outcome through
 * callbacks. UploadAsync starts a cancellation source that fires after the timeout, then races the
 * real upload against a delay of the same length; UploadCoreAsync checks its arguments, builds an
 * ErrorReportService from freshly read configuration and hands the result to onCompleted or
 * onError. The cancellation source is a field shared by UploadAsync, the core upload and Dispose.
 */
namespace Formula.Infrastructure.AWS.Services
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;

    using Formula.Data.Launcher;
    using Formula.Infrastructure.AWS.Models;

    /// <summary>
    /// ログファイルをクラウドへアップロードするクラスです。
    /// </summary>
    public class ErrorReportFileUploader : IDisposable
    {
        private const int DefaultTimeout = 10;
        private readonly Func<ErrorReportConfigInfo> _errorReportConfigInfo;
        private CancellationTokenSource _cts;

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorReportFileUploader"/> class.
        /// </summary>
        /// <param name="errorReportConfigInfo">エラーレポートの設定情報.</param>
        public ErrorReportFileUploader(Func<ErrorReportConfigInfo> errorReportConfigInfo)
        {
            this._errorReportConfigInfo = errorReportConfigInfo ?? throw new ArgumentNullException(nameof(errorReportConfigInfo));
        }

        /// <summary>
        /// ファイルをクラウドへアップロードします。
        /// </summary>
        /// <param name="files">アップロードするログファイル(複数可)</param>
        /// <param name="trackingId">トラッキング番号。ログファイルはこれをプレフィックスとした圧縮ファイル名でアップロードされます。</param>
        /// <param name="folderName">アップロード先のフォルダ名.</param>
        /// <param name="onCompleted">結果取得時の処理.</param>
        /// <param name="onError">ERROR発生時の処理.</param>
        /// <param name="timeoutSecond">タイムアウト秒数.</param>
        /// <returns>あとで結果オブジェクト取得するためのTaskオブジェクト</returns>
        /// <exception cref="ArgumentNullException"><paramref name="files" />,<paramref name="trackingId" />, <paramref name="folderName" /> or <paramref name="onCompleted" /> is null.</exception>
        public Task UploadAsync(IEnumerable<string> files, string trackingId, string folderName, Action<ErrorReportUploadResult> onCompleted, Action<ErrorReportUploadResult> onError = null, int timeoutSecond = DefaultTimeout)
        {
            // Each call replaces the field, so it holds the latest upload's source; the same token
            // cancels the upload and ends the delay.
            this._cts = new CancellationTokenSource();
            var timeout = TimeSpan.FromSeconds(timeoutSecond);
            this._cts.CancelAfter(timeout);

            var timeoutTask = Task.Delay(timeout, this._cts.Token);
            // The returned task finishes when either the upload or the delay ends, e.g. after 10
            // seconds by default even if the upload is still pending; it does not rethrow
            // exceptions from the upload task, so the outcome reaches the caller only through the
            // callbacks.
            return Task.WhenAny(this.UploadCoreAsync(files, trackingId, folderName, onCompleted, onError, this._cts.Token), timeoutTask);
        }

        public void Dispose()
        {
            // The null check covers the case where no upload was ever started.
            this._cts?.Dispose();
            GC.SuppressFinalize(this);
        }

        private async Task UploadCoreAsync(IEnumerable<string> logFiles, string trackingId, string folderName, Action<ErrorReportUploadResult> onCompleted, Action<ErrorReportUploadResult> onError, CancellationToken token)
        {
            // If the token is already cancelled when the core starts, onError receives a result
            // whose exception message is the text IsCancellationRequested, and onCompleted is not
            // called.
            if (token.IsCancellationRequested)
            {
                onError?.Invoke(new ErrorReportUploadResult(trackingId, new Exception(nameof(token.IsCancellationRequested))));
                return;
            }

            // These checks run inside an async method, so a null argument faults the upload task
            // given to WhenAny instead of throwing at the call to UploadAsync.
            if (logFiles == null)
            {
                throw new ArgumentNullException(nameof(logFiles));
            }

            if (trackingId == null)
            {
                throw new ArgumentNullException(nameof(trackingId));
            }

            if (folderName == null)
            {
                throw new ArgumentNullException(nameof(folderName));
            }

            if (onCompleted == null)
            {
                throw new ArgumentNullException(nameof(onCompleted));
            }

            // The configuration delegate is invoked on every upload, so changed settings take
            // effect from the next call.
            var uploader = new ErrorReportService(this._errorReportConfigInfo());
            // The files are copied into a new list because UploadLogAsync removes empty entries
            // from the list it receives.
            var result = await uploader.UploadLogAsync(folderName, new List<string>(logFiles), trackingId, token).ConfigureAwait(false);

            if (result.HasError)
            {
                onError?.Invoke(result);
            }
            else
            {
                onCompleted(result);
            }

            // Disposes whatever source the field holds at this point, which is the one set by the
            // most recent UploadAsync call.
            this._cts?.Dispose();
        }
    }
}
