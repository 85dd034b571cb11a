/*
 * Carries the values of a game update log entry: sizes and times as numbers, with network and disk
 * details as nullable enums and speeds.
 */
using System;
using System.Net.NetworkInformation;

using Formula.Core.Types;

namespace Formula.Services.Log.Models.Logis.Params
{
    public class GameUpdateParams
    {
        public string GameId { get; set; }

        public string AppGroupCode { get; set; }

        public int UpdateMode { get; set; }

        public string UpdateRequestType { get; set; }

        /// <summary>
        /// A plain string, so nothing here limits it to the LogTrackers constants.
        /// </summary>
        public string LogTrackers { get; set; }

        public NetworkInterfaceType? NetworkConnectedType { get; set; }

        public Int64? NetworkConnectedSpeed { get; set; }

        /// <summary>
        /// Spelled ReInstall; LogKeys names its key Reinstall, and case-sensitive comparisons treat
        /// the two as different.
        /// </summary>
        public bool ReInstall { get; set; }

        public double TotalDurationTime { get; set; }

        public double DownloadDurationTime { get; set; }

        /// <summary>
        /// Byte and file totals are ulong, so they hold no negative values.
        /// </summary>
        public ulong TotalFileMergedBytes { get; set; }

        public ulong TotalDownloadBytes { get; set; }

        public ulong TotalFileCount { get; set; }

        public int TinyUpdateMode { get; set; }

        public double DownloadSpeed { get; set; }

        public double TotalSpeed { get; set; }

        public double PeakDownloadDeltaBytes { get; set; }

        public PhysicalDiskMediaType? DiskDriveMediaType { get; set; }

        public PhysicalDiskBusType? DiskDriveBusType { get; set; }

        public string UpdateServerAddress { get; set; }

        public int LocalGlobalVersion { get; set; }

        public int UpdateGlobalVersion { get; set; }

        /// <summary>
        /// A string here, while ExceptionParams.ErrorCode is an int.
        /// </summary>
        public string ErrorCode { get; set; }
    }
}
