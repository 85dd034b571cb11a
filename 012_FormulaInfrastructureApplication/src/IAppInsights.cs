/*
 * Contract for telemetry writers. Tracking calls take an isCompress flag that chooses between one
 * compressed property and separate properties, and ResetClient prepares the client with a key and
 * a user id. AppInsightsDefault implements it with members that do nothing.
 */
using System;
using System.Collections.Generic;

namespace Formula.Infrastructure.ApplicationInsights
{
    public interface IAppInsights : IDisposable
    {
        void TrackPageView(string pageViewName,
                           IEnumerable<KeyValuePair<string, string>> values,
                           bool isCompress);

        void TrackEvent(string eventName,
                        IEnumerable<KeyValuePair<string, string>> values,
                        bool isCompress);

        /// <summary>
        /// The optional handler can stop the exception from being sent.
        /// </summary>
        void TrackException(Exception ex,
                            bool isCompress,
                            IDictionary<string, string> properties = null,
                            IAppInsightsWriteHandler appInsightsWriteHandler = null);

        void SetGlobalProperty(string name, string value, bool isCompress);

        string GetGlobalProperty(string name);

        void Flush();

        void FlushWithSleep();

        void SetAuthenticatedId(string id);

        void ResetClient(string appInsightsKey, string launcherId);
    }
}
