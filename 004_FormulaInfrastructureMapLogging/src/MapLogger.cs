/*
 * Sends start, end, custom and install log records through ApiGate, each wrapped in a one-entry
 * MapLogRoot and stamped with a number from a counter guarded by _lockObj. A single MapInformation
 * built in the constructor is reused for every entity, so changes to UserId, AccountCountry or the
 * group code carry into later logs. The first WriteStartAsync starts an hourly timer whose ticks
 * resend a start log marked "hb"="1" and raise the heartbeat and monitored events. A sent end log
 * clears the started flag and stops the timer, so the next start arms it again. Install logs use
 * an OAuthService with a one-time token, and any failure there is ignored.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Formula.Services.Platform.Services;
using Formula.Services.Core;
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Exceptions;
using Formula.Infrastructure.MapLogging.Enums;
using Formula.Infrastructure.MapLogging.Models;
using RestSharp;

namespace Formula.Infrastructure.MapLogging
{
    /// <summary>
    /// Map logger implementation using ApiGate
    /// </summary>
    public class MapLogger : IMapLogger, IDisposable
    {
        private readonly ApiGate _apiGate;
        private readonly string _appId;
        /// <summary>
        /// Milliseconds, as System.Timers.Timer expects: one hour is 3,600,000.
        /// </summary>
        private readonly double _heartBeatInterval = TimeSpan.FromHours(1).TotalMilliseconds;
        /// <summary>
        /// Guards _sequence, _isStarted and timer start/stop, which are reached both from callers
        /// and from the timer's Elapsed handler.
        /// </summary>
        private readonly object _lockObj = new object();
        /// <summary>
        /// These four fixed values seed every MapInformation through CreateMapInformation.
        /// </summary>
        private readonly string _oauth = "np";
        private readonly string _os = "NGP_WIN";
        private readonly string _storeName = "priravio";
        private readonly string _userGroup = "launcher";
        private bool _disposed;
        private System.Timers.Timer _heartBeatTimer;
        private bool _isStarted;
        private OAuthService _oAuthService;
        private int _sequence;

        /// <summary>
        /// Initializes a new instance of the <see cref="MapLogger"/> class
        /// </summary>
        /// <param name="apiGate">The API gate</param>
        /// <param name="appId">The application ID</param>
        /// <param name="deviceId">The device ID</param>
        /// <param name="clientVersion">The client version</param>
        public MapLogger(ApiGate apiGate, string appId, string deviceId, string clientVersion)
        {
            // deviceId and clientVersion are checked first, so a null fails before Headers or Info
            // are built.
            if (deviceId == null)
                throw new ArgumentNullException(nameof(deviceId));
            if (clientVersion == null)
                throw new ArgumentNullException(nameof(clientVersion));

            _apiGate = apiGate ?? throw new ArgumentNullException(nameof(apiGate));
            _appId = appId ?? throw new ArgumentNullException(nameof(appId));

            // Added to every SendLogAsync request; install logs posted through OAuthService do not
            // get these headers.
            Headers = new Dictionary<string, string>
            {
                { "User-Agent", $"Purple ({appId}/{clientVersion})" }
            };

            // Created once; every Write method hands this same object to its entity.
            Info = CreateMapInformation();
            Info.AppId = _appId;
            Info.DeviceId = deviceId;
            Info.ClientVersion = clientVersion;

            // Created but not started; WriteStartAsync starts it, and Dispose stops and releases
            // it.
            _heartBeatTimer = new System.Timers.Timer(_heartBeatInterval);
            _heartBeatTimer.Elapsed += OnElapsed;
        }

        private string LogUri => $"/logs/v1.0/{_appId}/logs";
        private string InstallLogUri => $"/logs/v1.0/{_appId}/install";

        /// <inheritdoc />
        public MapInformation Info { get; }

        /// <inheritdoc />
        public IDictionary<string, string> Headers { get; }

        /// <inheritdoc />
        public int Sequence
        {
            get
            {
                // Reads under the same lock as GetNextSequence; the next log gets this value plus
                // one.
                lock (_lockObj)
                {
                    return _sequence;
                }
            }
            set
            {
                // For example, setting 0 makes the next log's sequence 1.
                _sequence = value;
            }
        }

        /// <inheritdoc />
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <inheritdoc />
        public string UserId
        {
            // Setting this writes into the shared Info, so the value appears as "uid" in every
            // later entity.
            get => Info?.UserId;
            set => Info.UserId = value;
        }

        /// <inheritdoc />
        public string AccountCountry
        {
            get => Info?.AccountCountry;
            set => Info.AccountCountry = value;
        }

        /// <inheritdoc />
        public event EventHandler<MapErrorResult> MapSendError;

        /// <inheritdoc />
        public Task WriteStartAsync(MapUserStringProps stringProps = null, MapUserNumberProps numberProps = null)
        {
            // Only the first start after construction or after an end starts the timer; later
            // starts, heartbeats included, just send another log.
            lock (_lockObj)
            {
                if (!_isStarted)
                {
                    _isStarted = true;
                    _heartBeatTimer.Start();
                }
            }

            // The timer is already running here, so heartbeats continue even if this post fails.
            return SendLogAsync(new MapStart(GetMapInformation()), stringProps, numberProps);
        }

        /// <inheritdoc />
        public Task WriteCustomAsync(MapCustomDetail customDetail, MapUserStringProps stringProps = null, MapUserNumberProps numberProps = null, string appGroupCode = null)
        {
            // appGroupCode stays in Info.UserGroup2 until the next write; start and end calls set
            // it back to null.
            return SendLogAsync(new MapCustom(GetMapInformation(appGroupCode), customDetail), stringProps, numberProps);
        }

        /// <inheritdoc />
        public Task WriteEndAsync(MapUserStringProps stringProps = null, MapUserNumberProps numberProps = null)
        {
            // Once this send completes, SendLogAsync clears the started flag and stops the
            // heartbeat timer.
            return SendLogAsync(new MapEnd(GetMapInformation()), stringProps, numberProps);
        }

        /// <inheritdoc />
        public async Task WriteInstallAsync(MapUserStringProps stringProps = null, MapUserNumberProps numberProps = null)
        {
            try
            {
                // Created on the first install call and kept for later ones.
                if (_oAuthService == null)
                {
                    _oAuthService = new OAuthService(_apiGate);
                }

                // A new one-time token is fetched for each install log.
                OnetimeTokenResult onetimeToken = await _oAuthService.GetOnetimeTokenAsync().ConfigureAwait(false);
                // Building the root consumes a sequence number, as other logs do.
                MapLogRoot log = CreateLogRoot(new MapInstall(GetMapInformation()), stringProps, numberProps);

                await _oAuthService.PostAsync<object>(InstallLogUri, onetimeToken.AccessToken, log).ConfigureAwait(false);
            }
            catch
            {
                // Ignore errors for install log
            }
        }

        /// <inheritdoc />
        public event EventHandler OccurredHeartBeat;

        /// <inheritdoc />
        public event EventHandler OccurredGameMonitored;

        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls do nothing.
            if (_disposed)
                return;

            if (_heartBeatTimer != null)
            {
                _heartBeatTimer.Stop();
                _heartBeatTimer.Dispose();
                // Nulled so ResetSequence's conditional Stop is skipped after disposal.
                _heartBeatTimer = null;
            }

            _disposed = true;
        }

        private void OnElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Ticks that arrive after an end log has cleared the flag send nothing.
            if (_isStarted)
            {
                // Not awaited, so the events fire without waiting for the post; _isStarted is
                // already true, so the timer is not started again.
                WriteStartAsync(new MapUserStringProps().Add("hb", "1"), null);
                OccurredHeartBeat?.Invoke(this, null);
                OccurredGameMonitored?.Invoke(this, null);
            }
        }

        private int GetNextSequence()
        {
            int ret;

            lock (_lockObj)
            {
                // Pre-increment under the lock: the first log after construction gets 1.
                ret = ++_sequence;
            }

            return ret;
        }

        /// <summary>
        /// Clears the started flag and stops the timer; the counter is left as is, so numbering
        /// continues.
        /// </summary>
        private void ResetSequence()
        {
            lock (_lockObj)
            {
                _isStarted = false;
                _heartBeatTimer?.Stop();
            }
        }

        private async Task SendLogAsync(MapLogEntity entity, MapUserStringProps stringProps, MapUserNumberProps numberProps)
        {
            MapLogRoot log = CreateLogRoot(entity, stringProps, numberProps);

            try
            {
                // Headers are copied onto the request inside the configuration callback.
                await _apiGate.PostAsync<object>(LogUri, log, x =>
                {
                    foreach (var kvp in Headers)
                    {
                        x.AddHeader(kvp.Key, kvp.Value);
                    }
                }).ConfigureAwait(false);
            }
            catch (ApiGateException ex)
            {
                // The error event fires only when the ApiGateException carries body content, which
                // is parsed as MapErrorResult JSON; other exception types propagate.
                if (!string.IsNullOrEmpty(ex.Result.Content))
                {
                    var errorResult = Newtonsoft.Json.JsonConvert.DeserializeObject<MapErrorResult>(ex.Result.Content);
                    MapSendError?.Invoke(this, errorResult);
                }
            }

            // Runs after the post, including when an ApiGateException was caught.
            if (entity is MapEnd)
            {
                ResetSequence();
            }
        }

        private MapLogRoot CreateLogRoot(MapLogEntity entity, MapUserStringProps stringProps, MapUserNumberProps numberProps)
        {
            // The props objects are attached by reference and serialized as user_s and user_n.
            entity.MapUserStringData = stringProps;
            entity.MapUserNumberData = numberProps;
            // The sequence is fixed when the root is built, before the send.
            entity.Sequence = GetNextSequence();

            var log = new MapLogRoot();
            log.Logs.Add(entity);

            return log;
        }

        private MapInformation CreateMapInformation()
        {
            return new MapInformation(_os, _storeName, _oauth, _userGroup);
        }

        private MapInformation GetMapInformation(string appGroupCode = null)
        {
            // Overwrites the shared value on each call, with null when no code is given.
            Info.UserGroup2 = appGroupCode;

            return Info;
        }
    }
}
