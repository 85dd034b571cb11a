/*
 * Public contract for the launch-and-event reporter: start once with keys, send events, stop to
 * clear the keys, and listen for log messages and caught exceptions.
 */
using Formula.AppsFlyer.Models;
using Newtonsoft.Json.Linq;
using System;
using System.Threading.Tasks;

namespace Formula.AppsFlyer
{
    public interface IAppsFlyerService
    {
        bool IsStarted { get; }

        Task StartAsync(string devKey, string appId, string packageName);

        void Stop();

        Task<AppsFlyerResult> SendLogEventAsync(string eventName, string countryCode, JObject parameters, Action<SendData> beforeSendAction = null);


        event EventHandler<string> LogOccurred;
        event EventHandler<Exception> ExceptionOccurred;
    }
}
