/*
 * Carries the outcome of one upload attempt. The four-argument constructor records a success: file
 * name, folder and object URL. The two-argument constructor records a failure and keeps only the
 * tracking ID and the exception. IsUploaded and HasError are worked out separately from ObjectURL
 * and ExceptionData. ToDictionary flattens the result for reporting.
 */
using System;
using System.Collections.Generic;

namespace Formula.Infrastructure.AWS.Models
{
    /// <summary>
    /// AWSにファイルをUploadの結果
    /// </summary>
    public class AWSUploadResult
    {
        /// <summary>
        /// 完全なコンストラクタ
        /// </summary>
        public AWSUploadResult(
            string trackingId,
            string fileName,
            string savedFolderPath,
            string objectUrl)
        {
            // ExceptionData stays null here, so HasError is false for a success result.
            TrackingId = trackingId;
            FileName = fileName;
            SavedFolderPath = savedFolderPath;
            ObjectURL = objectUrl;
        }

        /// <summary>
        /// 例外発生のコンストラクタ
        /// </summary>
        /// <param name="trackingId">追跡ID</param>
        /// <param name="exceptionData">例外オブジェクト</param>
        public AWSUploadResult(string trackingId, Exception exceptionData)
        {
            // ObjectURL stays null here, so IsUploaded is false for a failure result.
            TrackingId = trackingId;
            ExceptionData = exceptionData;
        }

        /// <summary>
        /// アップロードが成功したかどうか（URLが存在するどうか）
        /// </summary>
        public bool IsUploaded => !string.IsNullOrEmpty(this.ObjectURL);

        /// <summary>
        /// アップロードした追跡ID（アプリID）
        /// </summary>
        public string TrackingId { get; set; }

        /// <summary>
        /// アップロードファイル名
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// アップしたフォルダ
        /// </summary>
        public string SavedFolderPath { get; set; }

        /// <summary>
        /// アップしたファイルのURLパス
        /// </summary>
        public string ObjectURL { get; set; }

        /// <summary>
        /// エラーが発生したかどうか
        /// </summary>
        public bool HasError => ExceptionData != null;

        /// <summary>
        /// エラー時の例外オブジェクト
        /// </summary>
        public Exception ExceptionData { get; set; }

        /// <summary>
        /// ディクショナリに変換
        /// </summary>
        /// <returns>ディクショナリ</returns>
        public Dictionary<string, string> ToDictionary()
        {
            var dic = new Dictionary<string, string>();
            // TrackingId is always the first key, even when its value is null, which happens with
            // the failure results built by AWSS3Service.
            dic.Add(nameof(TrackingId), TrackingId);

            // A failure result yields only the TrackingId entry and leaves out the exception,
            // while a success yields four entries.
            if (!HasError)
            {
                dic.Add(nameof(FileName), FileName);
                dic.Add(nameof(SavedFolderPath), SavedFolderPath);
                dic.Add(nameof(ObjectURL), ObjectURL);
            }

            return dic;
        }
    }
}
