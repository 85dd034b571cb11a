/*
 * Holds the outcome of one error report upload: the success constructor fills the file name,
 * storage folder and object URL, while the failure constructor stores only the tracking ID and the
 * exception. IsUploaded and HasError are derived from those two groups, and ToDictionary turns the
 * result into key/value pairs.
 */
namespace Formula.Infrastructure.AWS.Models
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// ErrorReportUploadResultクラスです。
    /// </summary>
    public class ErrorReportUploadResult
    {
        /// <summary>
        /// Success constructor; ExceptionData stays null, so HasError is false and IsUploaded
        /// depends only on objectUrl being non-empty.
        /// </summary>
        public ErrorReportUploadResult(string trackingId, string fileName, string savedFolderPath, string objectUrl)
        {
            this.TrackingId = trackingId;
            this.FileName = fileName;
            this.SavedFolderPath = savedFolderPath;
            this.ObjectURL = objectUrl;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorReportUploadResult"/> class.
        /// </summary>
        /// <param name="trackingId">トラッキングID.</param>
        /// <param name="exceptionData">例外データ</param>
        public ErrorReportUploadResult(string trackingId, Exception exceptionData)
        {
            this.TrackingId = trackingId;
            this.ExceptionData = exceptionData;
        }

        /// <summary>
        /// Gets a value indicating whether IsUploaded.
        /// </summary>
        public bool IsUploaded => !string.IsNullOrEmpty(this.ObjectURL);

        public string TrackingId { get; set; }

        public string FileName { get; set; }

        public string SavedFolderPath { get; set; }

        public string ObjectURL { get; set; }

        /// <summary>
        /// Gets a value indicating whether エラーが発生しているか.
        /// </summary>
        public bool HasError => this.ExceptionData != null;

        public Exception ExceptionData { get; set; }

        /// <summary>
        /// ディクショナリ型に変換します。
        /// </summary>
        /// <returns>ディクショナリ型に変換した結果オブジェクト.</returns>
        public Dictionary<string, string> ToDictionary()
        {
            // The tracking ID is always the first key, and its value may be null because some
            // failure results are built without one.
            var dic = new Dictionary<string, string>
            {
                { nameof(this.TrackingId), this.TrackingId }
            };

            // Failure results stop here, so they carry only TrackingId even if the other
            // properties were set afterwards.
            if (this.HasError)
            {
                return dic;
            }

            dic.Add(nameof(this.FileName), this.FileName);
            dic.Add(nameof(this.SavedFolderPath), this.SavedFolderPath);
            dic.Add(nameof(this.ObjectURL), this.ObjectURL);
            return dic;
        }
    }
}
