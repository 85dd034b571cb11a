/*
 * Implements IAppInsights with members that do nothing, so code can run without a telemetry
 * client. GetGlobalProperty always returns an empty string, and nothing is sent, counted or
 * flushed.
 */
using System;
using System.Collections.Generic;

namespace Formula.Infrastructure.ApplicationInsights
{
    public class AppInsightsDefault : IAppInsights
    {
        public void Dispose()
        {
        }

        public void Flush()
        {
        }

        public string GetGlobalProperty(string name)
        {
            return string.Empty;
        }

        public void ResetClient(string appInsightsKey, string launcherId)
        {
        }

        public void SetAuthenticatedId(string id)
        {
        }

        public void SetGlobalProperty(string name, string value, bool isCompress)
        {
        }

        public void FlushWithSleep()
        {
        }

        /// <summary>
        /// The values are never enumerated, so a lazy sequence passed here never runs.
        /// </summary>
        public void TrackEvent(string eventName, IEnumerable<KeyValuePair<string, string>> values, bool isCompress)
        {
        }

        /// <summary>
        /// Does not consult the write handler, so exceptions passed here are not counted toward its
        /// limit.
        /// </summary>
        public void TrackException(Exception ex,
                                   bool isCompress,
                                   IDictionary<string, string> properties = null,
                                   IAppInsightsWriteHandler appInsightsWriteHandler = null)
        {
        }

        public void TrackPageView(string pageViewName,
                                  IEnumerable<KeyValuePair<string, string>> values,
                                  bool isCompress)
        {
        }
    }
}
