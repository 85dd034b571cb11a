using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Formula.Infrastructure.MapLogging.Models;

namespace Formula.Infrastructure.MapLogging
{
    /// <summary>
    /// Provides interface for writing map logs
    /// </summary>
    public interface IMapLogger : IDisposable
    {
        /// <summary>
        /// Gets the headers used for HTTP requests
        /// </summary>
        IDictionary<string, string> Headers { get; }

        /// <summary>
        /// Gets or sets the user ID
        /// </summary>
        string UserId { get; set; }

        /// <summary>
        /// Gets or sets the account country
        /// </summary>
        string AccountCountry { get; set; }

        /// <summary>
        /// Gets the map information
        /// </summary>
        MapInformation Info { get; }

        /// <summary>
        /// Gets or sets the current sequence number
        /// </summary>
        int Sequence { get; set; }

        /// <summary>
        /// Events raised when map send error occurs
        /// </summary>
        event EventHandler<MapErrorResult> MapSendError;

        /// <summary>
        /// Event raised on heartbeat
        /// </summary>
        event EventHandler OccurredHeartBeat;

        /// <summary>
        /// Event raised on game monitored
        /// </summary>
        event EventHandler OccurredGameMonitored;

        /// <summary>
        /// Asynchronously writes a start log
        /// </summary>
        /// <param name="stringProps">User string properties</param>
        /// <param name="numberProps">User number properties</param>
        /// <returns>Task</returns>
        Task WriteStartAsync(MapUserStringProps stringProps = null, MapUserNumberProps numberProps = null);

        /// <summary>
        /// Asynchronously writes an end log
        /// </summary>
        /// <param name="stringProps">User string properties</param>
        /// <param name="numberProps">User number properties</param>
        /// <returns>Task</returns>
        Task WriteEndAsync(MapUserStringProps stringProps = null, MapUserNumberProps numberProps = null);

        /// <summary>
        /// Asynchronously writes an install log
        /// </summary>
        /// <param name="stringProps">User string properties</param>
        /// <param name="numberProps">User number properties</param>
        /// <returns>Task</returns>
        Task WriteInstallAsync(MapUserStringProps stringProps = null, MapUserNumberProps numberProps = null);

        /// <summary>
        /// Asynchronously writes a custom log
        /// </summary>
        /// <param name="customDetail">The custom detail</param>
        /// <param name="stringProps">User string properties</param>
        /// <param name="numberProps">User number properties</param>
        /// <param name="appGroupCode">The app group code</param>
        /// <returns>Task</returns>
        Task WriteCustomAsync(MapCustomDetail customDetail, MapUserStringProps stringProps = null, MapUserNumberProps numberProps = null, string appGroupCode = null);
    }
}
