using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Formula.Infrastructure.MapLogging.Models;

namespace Formula.Infrastructure.MapLogging
{
    /// <summary>
    /// Default MapLogger implementation
    /// </summary>
    public class DefaultMapLogger : IMapLogger, IDisposable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultMapLogger"/> class
        /// </summary>
        public DefaultMapLogger()
        {
        }

        /// <summary>
        /// Gets the headers used for HTTP requests
        /// </summary>
        public IDictionary<string, string> Headers { get; }

        /// <summary>
        /// Gets or sets the user ID
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// Gets or sets the account country
        /// </summary>
        public string AccountCountry { get; set; }

        /// <summary>
        /// Gets or sets the map information
        /// </summary>
        public MapInformation Info { get; set; }

        /// <summary>
        /// Gets or sets the current sequence number
        /// </summary>
        public int Sequence { get; set; }

        /// <summary>
        /// Event raised when map send error occurs
        /// </summary>
        public event EventHandler<MapErrorResult> MapSendError;

        /// <summary>
        /// Event raised on heartbeat
        /// </summary>
        public event EventHandler OccurredHeartBeat;

        /// <summary>
        /// Event raised on game monitored
        /// </summary>
        public event EventHandler OccurredGameMonitored;

        /// <inheritdoc />
        public void Dispose()
        {
        }

        /// <inheritdoc />
        public Task WriteCustomAsync(MapCustomDetail customDetail, MapUserStringProps stringProps = null, MapUserNumberProps numberProps = null, string appGroupCode = null)
        {
            // Every write completes at once without sending anything, so callers can await this
            // logger the same way as the real one.
            return Task.CompletedTask;
        }

        /// <inheritdoc />
        public Task WriteEndAsync(MapUserStringProps stringProps = null, MapUserNumberProps numberProps = null)
        {
            // No end record is sent, and there is no sequence or heartbeat state to reset.
            return Task.CompletedTask;
        }

        /// <inheritdoc />
        public Task WriteInstallAsync(MapUserStringProps stringProps = null, MapUserNumberProps numberProps = null)
        {
            // No install record is sent; there is no token request and no failure to swallow.
            return Task.CompletedTask;
        }

        /// <inheritdoc />
        public Task WriteStartAsync(MapUserStringProps stringProps = null, MapUserNumberProps numberProps = null)
        {
            // No heartbeat timer is started, so OccurredHeartBeat and OccurredGameMonitored never
            // fire from this class.
            return Task.CompletedTask;
        }
    }
}
