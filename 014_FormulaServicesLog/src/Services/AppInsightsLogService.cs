/*
 * Wraps an Application Insights client that exists only after ResetClient. Until then every call
 * does nothing, because each one goes through a null-conditional access.
 */
using System;
using Formula.Infrastructure.ApplicationInsights;
using Formula.Services.Log.Enums;

namespace Formula.Services.Log.Services
{
	public class AppInsightsLogService : ILogService
	{
		private readonly string _appVersion;
		private readonly string _userAgent;

		public AppInsightsLogService(string appVersion, string userAgent = null)
		{
			_appVersion = appVersion ?? throw new ArgumentNullException(nameof(appVersion));
			_userAgent = userAgent;
		}

		public IAppInsights AppInsights
		{
			get;
			private set;
		}

		public LogType LogType => LogType.ApplicationInsights;

		public void Dispose()
		{
			AppInsights?.Dispose();
		}

		public void SetUserInfo(string userId, string accountCountry)
		{
			AppInsights?.SetAuthenticatedId(userId);
		}

		public void Flush()
		{
			AppInsights?.Flush();
		}

		public void FlushWithSleep()
		{
			AppInsights?.FlushWithSleep();
		}

		public void ResetClient(string appInsightsKey, string launcherId)
		{
			AppInsights?.Dispose();
			AppInsights = null;
			// A null or empty key selects AppInsightsDefault; any other key selects a real client
			// built with the stored app version and optional user agent. Either way, the new
			// client then receives the key and the launcher id.
			AppInsights = string.IsNullOrEmpty(appInsightsKey) ? (IAppInsights)new AppInsightsDefault() : new AppInsights(_appVersion, _userAgent);
			AppInsights.ResetClient(appInsightsKey, launcherId);
		}
	}
}
