/*
 * Keeps one started AppsFlyer service per game id and forwards each service's exception and log
 * events to the shared log handler. AddAppsFlyerServiceAsync creates, subscribes and starts
 * services one after another, and stores each one only after its start completes. StopService and
 * StopServices unsubscribe, stop and remove them. The dictionary is the only shared state and is
 * not locked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Formula.AppsFlyer;
using Formula.Services.Log.Handlers;
using Formula.Services.Log.Models;

namespace Formula.Services.Log.Managers.AppsFlyer
{
	public class AppsFlyerServiceManager : IAppsFlyerServiceManager
	{
		private readonly ILogHandler _logHandler;

		private readonly IDictionary<string, AppsFlyerService> _services;

		public AppsFlyerServiceManager(ILogHandler logHandler)
		{
			_logHandler = logHandler ?? throw new ArgumentNullException("logHandler");
			_services = new Dictionary<string, AppsFlyerService>();
		}

		public void StopServices()
		{
			// The keys are copied to a list first because StopService removes entries, and
			// changing a Dictionary while enumerating its live Keys throws.
			foreach (string item in _services.Keys.ToList())
			{
				StopService(item);
			}
		}

		public void StopService(string gameId)
		{
			if (!_services.TryGetValue(gameId, out AppsFlyerService value))
			{
				return;
			}
			try
			{
				value.ExceptionOccurred -= OnExceptionOccurred;
				value.LogOccurred -= OnLogOccurred;
				value.Stop();
			}
			catch
			{
			}
			finally
			{
				// This runs in finally, so the game id is removed even if unsubscribing or Stop
				// throws, and a later add for that id creates a fresh service.
				_services.Remove(gameId);
			}
		}

		public IAppsFlyerService GetAppsFlyerService(string gameId)
		{
			// Returns null when no service is registered for gameId.
			_services.TryGetValue(gameId, out AppsFlyerService value);
			return value;
		}

		public IEnumerable<string> GetServiceKeys()
		{
			return _services.Keys.ToList();
		}

		public async Task AddAppsFlyerServiceAsync(IEnumerable<AppsFlyerServiceInfo> appsFlyerServiceInfos)
		{
			if (appsFlyerServiceInfos == null)
			{
				return;
			}
			foreach (AppsFlyerServiceInfo appsFlyerServiceInfo in appsFlyerServiceInfos)
			{
				// Ids that are already present are skipped without a restart, including a repeat
				// earlier in the same input.
				if (_services.ContainsKey(appsFlyerServiceInfo.GameId))
				{
					continue;
				}
				AppsFlyerService service = new AppsFlyerService(appsFlyerServiceInfo.AppVersion, appsFlyerServiceInfo.RegistryRootPath, appsFlyerServiceInfo.NetworkType);
				service.ExceptionOccurred += OnExceptionOccurred;
				service.LogOccurred += OnLogOccurred;
				await service.StartAsync(appsFlyerServiceInfo.DevKey, appsFlyerServiceInfo.AppId, appsFlyerServiceInfo.PackageName).ConfigureAwait(continueOnCapturedContext: false);
				_services.Add(appsFlyerServiceInfo.GameId, service);
			}
		}

		private void OnExceptionOccurred(object sender, Exception e)
		{
			_logHandler?.WriteException(e, $"[{sender.GetType()}]");
		}

		private void OnLogOccurred(object sender, string e)
		{
			_logHandler?.WriteLog($"[{sender.GetType()}] {e}");
		}
	}
}
