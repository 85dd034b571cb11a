/*
 * Sends page views, events and exceptions to Application Insights through a TelemetryClient that
 * ResetClient builds on an in-memory channel, and keeps shared key/value properties. ResetClient
 * must run before tracking: until then no client exists, uncompressed global properties wait in a
 * pending map, and compressed ones have nowhere to go. With compression on, the caller's values
 * and the compressed global properties are merged into one JSON document, which is compressed and
 * sent as a single "Data" property. Without compression, the values go out as separate properties
 * and the client context adds its own global properties. Exceptions can be held back by an
 * IAppInsightsWriteHandler that counts them.
 */
using Formula.Core.Extensions;
using Formula.Core.Helpers;
using Formula.Core.Types;
using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.Channel;
using Microsoft.ApplicationInsights.DataContracts;
using Microsoft.ApplicationInsights.Extensibility;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;

namespace Formula.Infrastructure.ApplicationInsights
{
    public sealed class AppInsights : IAppInsights
    {
        /// <summary>
        /// Key under which the merged, compressed JSON is stored in a telemetry item's properties.
        /// </summary>
        private const string PropertyKey = "Data";
        private readonly string _appVersion;
        /// <summary>
        /// Uncompressed global properties set before the first ResetClient; ResetClient copies them
        /// into the new client's context and then empties this map.
        /// </summary>
        private readonly Dictionary<string, string> _initializeGlobalProperties;
        private readonly string _os;
        /// <summary>
        /// One GUID per instance, reused as the session id by every client that ResetClient
        /// creates.
        /// </summary>
        private readonly string _sessionId;
        private readonly string _userAgent;
        private InMemoryChannel _channel;
        private TelemetryConfiguration _configuration;
        /// <summary>
        /// Compressed global properties; null until ResetClient, and replaced with an empty map on
        /// each reset, so earlier entries do not carry over.
        /// </summary>
        private Dictionary<string, string> _globalProperties;
        private TelemetryClient _insights;
        private readonly object _lock = new object();

        public AppInsights(string appVersion, string userAgent = null)
        {
            _appVersion = appVersion;
            _userAgent = userAgent;

            var os = $"{Environment.OSVersion.Platform} {Environment.OSVersion.Version}";
            var is64 = Environment.Is64BitOperatingSystem ? BinaryType.Os64 : BinaryType.Os32;
            _os = $"{os} {is64}";
            _sessionId = Guid.NewGuid().ToString();

            _initializeGlobalProperties = new Dictionary<string, string>();
        }

        /// <summary>
        /// Ingestion address the channel sends to; null keeps the SDK's default.
        /// </summary>
        public static string EndpointAddress { get; set; }

        public void TrackPageView(string pageViewName,
                                  IEnumerable<KeyValuePair<string, string>> values,
                                  bool isCompress)
        {
            var pageView = new PageViewTelemetry { Name = pageViewName };
            if (values != null)
            {
                if (isCompress)
                {
                    // Writes only the single "Data" entry; before ResetClient _globalProperties is
                    // null and the helper adds nothing.
                    MakeCompressedPropertyToString(pageView.Properties, _globalProperties, values);
                }
                else
                {
                    // Properties.Add throws on a duplicate key, so values must not repeat a key.
                    foreach (var kv in values.ToList())
                    {
                        pageView.Properties.Add(kv);
                    }
                }
            }
            _insights?.TrackPageView(pageView);
        }

        public void TrackEvent(string eventName, IEnumerable<KeyValuePair<string, string>> values, bool isCompress)
        {
            var @event = new EventTelemetry { Name = eventName };
            if (values != null)
            {
                if (isCompress)
                {
                    MakeCompressedPropertyToString(@event.Properties, _globalProperties, values);
                }
                else
                {
                    foreach (var kv in values.ToList())
                    {
                        @event.Properties.Add(kv);
                    }
                }
            }
            _insights.TrackEvent(@event);
        }

        public void TrackException(Exception ex,
                                   bool isCompress,
                                   IDictionary<string, string> properties = null,
                                   IAppInsightsWriteHandler appInsightsWriteHandler = null)
        {
            // Returns before anything is sent when the handler reports that the limit is passed;
            // the handler counts this exception in the same call.
            if (appInsightsWriteHandler != null && appInsightsWriteHandler.IsExceedExceptionLimit(ex))
            {
                return;
            }

            if (isCompress)
            {
                var newProperties = new Dictionary<string, string>();
                // The caller's properties are packed together with the compressed global
                // properties.
                MakeCompressedPropertyToString(newProperties, _globalProperties, properties);
                _insights.TrackException(ex, newProperties, null);
            }
            else
            {
                _insights.TrackException(ex, properties, null);
            }
        }

        /// <summary>
        /// Compressed properties go to the map that is merged into each compressed item.
        /// Uncompressed ones go to the client context, or to the pending map while no client
        /// exists. Empty names and null values are ignored.
        /// </summary>
        public void SetGlobalProperty(string name, string value, bool isCompress)
        {
            if (string.IsNullOrEmpty(name) || value == null)
            {
                return;
            }

            lock (_lock)
            {
                if (isCompress)
                {
                    _globalProperties[name] = value;
                    return;
                }

                if (_insights is null)
                {
                    _initializeGlobalProperties[name] = value;
                }
                else
                {
                    _insights.Context.GlobalProperties[name] = value;
                }
            }
        }

        public string GetGlobalProperty(string name)
        {
            return string.IsNullOrEmpty(name) ?
                string.Empty :
                _insights.Context.GlobalProperties[name];
        }

        /// <summary>
        /// Flushes the channel's buffer first and then the client, then yields the thread.
        /// </summary>
        public void Flush()
        {
            _channel?.Flush();
            _insights?.Flush();
            Thread.Yield();
        }

        /// <summary>
        /// Blocks the caller for one second after flushing.
        /// </summary>
        public void FlushWithSleep()
        {
            Flush();
            Thread.Sleep(1000);
        }

        public void SetAuthenticatedId(string id)
        {
            _insights.Context.User.AuthenticatedUserId = id;
        }

        /// <summary>
        /// Disposes only the channel and configuration; the client reference stays in place until
        /// ResetClient replaces it.
        /// </summary>
        public void Dispose()
        {
            _channel?.Dispose();
            _configuration?.Dispose();
        }

        /// <summary>
        /// Flushes and disposes the old pipeline and starts with empty compressed properties. It
        /// then builds a channel that sends every 10 seconds or when 100 items are buffered. The
        /// new client's context carries launcherId as user id, plus the agent, app version, session
        /// and OS. Properties set on an earlier client's context are not copied over.
        /// </summary>
        public void ResetClient(string appInsightsKey, string launcherId)
        {
            if (appInsightsKey == null)
            {
                throw new ArgumentNullException(nameof(appInsightsKey));
            }

            Flush();
            Dispose();

            _globalProperties = new Dictionary<string, string>();

            _channel = new InMemoryChannel
            {
                SendingInterval = TimeSpan.FromSeconds(10),
                MaxTelemetryBufferCapacity = 100,
            };

            _configuration = new TelemetryConfiguration(appInsightsKey, _channel);
            if (!string.IsNullOrEmpty(EndpointAddress))
            {
                _channel.EndpointAddress = EndpointAddress;
            }

            _insights = new TelemetryClient(_configuration)
            {
                Context =
                {
                    User =
                    {
                        Id = launcherId,
                        UserAgent = _userAgent,
                    },
                    Component = { Version = _appVersion },
                    Session = { Id = _sessionId },
                    Device = { OperatingSystem = _os }
                }
            };

            // The lock stops a concurrent SetGlobalProperty from adding to the pending map while
            // it is replayed and cleared; later calls see _insights set and write to the context
            // instead.
            lock (_lock)
            {
                foreach (var kv in _initializeGlobalProperties)
                {
                    _insights.Context.GlobalProperties[kv.Key] = kv.Value;
                }
                _initializeGlobalProperties.Clear();
            }

            // Set after the client exists, so the machine id goes straight into its context;
            // SetGlobalProperty skips a null id.
            var machineId = RegistryHelper.GetMachineId(null);
            SetGlobalProperty("MachineId", machineId, false);
        }

        /// <summary>
        /// Merges props with globalProps and adds the indented JSON, passed through the Compress
        /// extension, under "Data". Example: props {A:1} and globals {A:2, B:3} give
        /// {"A":"1","B":"3"}. Nothing is added when either target map is null or both inputs are
        /// empty.
        /// </summary>
        private void MakeCompressedPropertyToString(IDictionary<string, string> telemetryProp,
                                                  IDictionary<string, string> globalProps,
                                                  IEnumerable<KeyValuePair<string, string>> props)
        {
            if (telemetryProp is null || globalProps is null)
            {
                return;
            }

            if (props is null)
            {
                props = new Dictionary<string, string>();
            }

            if (globalProps.Count == 0 && props.Count() == 0)
            {
                return;
            }

            // Keys from props come first, so a caller key wins over a global property with the
            // same key.
            var distProps = props.Concat(globalProps)
                                 .GroupBy(kv => kv.Key)
                                 .ToDictionary(g => g.Key, g => g.First().Value);
            var dataValue = JsonConvert.SerializeObject(distProps, Formatting.Indented);
            telemetryProp.Add(PropertyKey, dataValue.Compress());
        }
    }
}
