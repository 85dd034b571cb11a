/*
 * Bit flags naming log backends and levels. Every member is a distinct power of two, so values
 * combine with | and are tested with & or HasFlag.
 */
using System;

namespace Formula.Services.Log.Enums
{
    [Flags]
    public enum LogType
    {
        Logger = 1 << 0,
        /// <summary>
        /// Value 2 (1 &lt;&lt; 1) is not assigned, so Map is 4 and Logger | Map is 5.
        /// </summary>
        Map = 1 << 2,
        Aws = 1 << 3,
        LogD = 1 << 4,
        Logis = 1 << 5,
        AppInsights = 1 << 6,
        Debug = 1 << 7,
        Info = 1 << 8,
        Error = 1 << 9,
        Exception = 1 << 10,
        Critical = 1 << 11,
        Essential = 1 << 12,
        File = 1 << 13,
        Game = 1 << 14,
        Data = 1 << 15,
        API = 1 << 16,
        StoreAPI = 1 << 17,
        CloudFile = 1 << 18,
        Sdk = 1 << 19,
        DeveloperDebug = 1 << 20,
        NSUserProperty = 1 << 21,

        // Other names the callers use for the same backends.
        MapLog = Map,
        /// <summary>
        /// These aliases share values with the members above, so ToString on such a value may
        /// return either name.
        /// </summary>
        S3 = Aws,
        LogDSystem = LogD,
        ApplicationInsights = AppInsights,
    }
}
