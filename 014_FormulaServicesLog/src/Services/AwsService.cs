/*
 * A log service whose only real work is uploading error report files through an
 * ErrorReportFileUploader built from a config factory. User info and flush calls do nothing.
 */
using System;
using System.Collections.Generic;
using Formula.Data.Launcher;
using Formula.Infrastructure.AWS.Models;
using Formula.Infrastructure.AWS.Services;
using Formula.Services.Log.Enums;

namespace Formula.Services.Log.Services
{
	public class AwsService : ILogService
	{
		/// <summary>
		/// In seconds, the same value as Upload's default timeoutSecond.
		/// </summary>
		public const int DefaultTimeout = 10;

		private readonly ErrorReportFileUploader _errorReportFileUploader;

		public AwsService(Func<ErrorReportConfigInfo> errorReportConfigInfo)
		{
			if (errorReportConfigInfo == null)
			{
				throw new ArgumentNullException("errorReportConfigInfo");
			}
			_errorReportFileUploader = new ErrorReportFileUploader(errorReportConfigInfo);
		}

		public LogType LogType => LogType.Aws;

		public void Dispose()
		{
			_errorReportFileUploader?.Dispose();
		}

		public void SetUserInfo(string userId, string accountCountry)
		{
		}

		public void Flush()
		{
		}

		public void FlushWithSleep()
		{
		}

		public void Upload(IEnumerable<string> files, string trackingId, string folderName, Action<IDictionary<string, string>> onCompleted, Action<IDictionary<string, string>> onError = null, int timeoutSecond = 10)
		{
			// Each upload result is turned into a string dictionary before it reaches a callback.
			// onCompleted is called directly, so callers must pass one, while a null onError is
			// allowed.
			_errorReportFileUploader.UploadAsync(files, trackingId, folderName, delegate (ErrorReportUploadResult completed)
			{
				onCompleted(completed.ToDictionary());
			}, delegate (ErrorReportUploadResult error)
			{
				onError?.Invoke(error.ToDictionary());
			}, timeoutSecond);
		}
	}
}
