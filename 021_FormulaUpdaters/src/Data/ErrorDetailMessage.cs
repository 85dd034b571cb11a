/*
 * Parses a comma-separated "key: value" error report into typed, nullable properties. The
 * constructor builds a key/value map with CreateInfoKeyValue, which splits on commas and hands
 * each piece to ParseFrom. It then copies the known keys into properties, and numeric keys go
 * through long.TryParse. Any key that is absent, or whose value does not parse, leaves its
 * property null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Formula.Updaters.Data
{
    public class ErrorDetailMessage
    {
        /// <summary>
        /// Keys are matched exactly and case-sensitively against the trimmed text before the first
        /// colon of each piece.
        /// </summary>
        private const string DownloadUrlKey = "Couldn't download file";
        private const string HttpResponseCodeKey = "Http Response Code";
        private const string DurationKey = "Duration";
        private const string SpeedKey = "Speed";
        private const string ReasonKey = "Reason";
        private const string ErrorKey = "Error";
        private const string GlobalVersionKey = "GlobalVersion";
        private const string CdnIpKey = "IP";
        private const string HashDownKey = "curlmem";
        private const string HashOriginKey = "origin";
        private const string WrittenSizeKey = "written size";

        public ErrorDetailMessage(string message)
        {
            var info = CreateInfoKeyValue(message);
            if (info.TryGetValue(DownloadUrlKey, out var downloadUrl))
            {
                DownloadUrl = downloadUrl;
            }
            // For "Http Response Code: 404, Duration: 12." the map holds "404" and "12" (the
            // trailing dot is trimmed), giving HttpResponseCode 404 and DownloadDurationSeconds
            // 12.
            if (info.TryGetValue(HttpResponseCodeKey, out var responseCode) && 
                long.TryParse(responseCode, out var httpResponseCode))
            {
                HttpResponseCode = httpResponseCode;
            }
            if (info.TryGetValue(DurationKey, out var duration) && 
                long.TryParse(duration, out var downloadDuration))
            {
                DownloadDurationSeconds = downloadDuration;
            }
            if (info.TryGetValue(SpeedKey, out var speed) && 
                long.TryParse(speed, out var downloadSpeed))
            {
                DownloadSpeedWithMegabytePerSecond = downloadSpeed;
            }
            if (info.TryGetValue(ReasonKey, out var reason))
            {
                Reason = reason;
            }
            if (info.TryGetValue(ErrorKey, out var error) &&
                long.TryParse(error, out var errorCode))
            {
                ErrorCode = errorCode;
            }
            if (info.TryGetValue(GlobalVersionKey, out var version) &&
                long.TryParse(version, out var globalVersion))
            {
                GlobalVersion = globalVersion;
            }
            if (info.TryGetValue(HashDownKey, out var hashDown))
            {
                HashDown = hashDown;
            }
            if (info.TryGetValue(HashOriginKey, out var hashOrigin))
            {
                HashOrigin = hashOrigin;
            }
            if (info.TryGetValue(CdnIpKey, out var cdnIp))
            {
                CdnEdgeIpAddress = cdnIp;
            }
            if (info.TryGetValue(WrittenSizeKey, out var writtenSizeString) &&
                long.TryParse(writtenSizeString, out var writtenSize))
            {
                WrittenSize = writtenSize;
            }
        }

        public long? HttpResponseCode { get; }
        public long? DownloadDurationSeconds { get; }
        public long? DownloadSpeedWithMegabytePerSecond { get; }
        public long? ErrorCode { get; }
        public long? GlobalVersion { get; }
        public string HashDown { get; }
        public string HashOrigin { get; }
        public string Reason { get; } 
        public string DownloadUrl { get; }
        public string CdnEdgeIpAddress { get; }
        public long? WrittenSize { get; }

        /// <summary>
        /// Splits one piece at its first colon, so a value may itself contain colons. A piece
        /// without a colon becomes the whole text as key with an empty value. The value loses
        /// surrounding spaces and dots, the key only whitespace.
        /// </summary>
        private static string[] ParseFrom(string message)
        {
            var keyPart = message.TakeWhile(x => x != ':').ToArray();
            var key = new string(keyPart).Trim();
            var value = new string(message.Skip(keyPart.Length + 1).ToArray())
                .Trim(' ', '.');
            
            return new[] {key, value};
        }
        
        /// <summary>
        /// Never throws: any exception during parsing is swallowed and the entries added so far are
        /// returned. A null message parses as empty, giving one empty key with an empty value.
        /// </summary>
        private static IDictionary<string, string> CreateInfoKeyValue(string message)
        {
            var dict = new Dictionary<string, string>();
            
            try
            {
                message = message?.Trim() ?? string.Empty;
                // A value that contains a comma is cut at that comma, and the remainder is parsed
                // as a separate piece.
                var info = message.Split(',')
                    .Select(ParseFrom)
                    .Where(x => x != null);
                foreach (var kvp in info)
                {
                    var key = kvp.First();
                    // On a duplicate key the first occurrence wins and later ones are ignored.
                    if (dict.ContainsKey(key) == false)
                    {
                        dict[key] = kvp.Last();
                    }
                }
            }
            catch (Exception)
            {
            }
            
            return dict;
        }
    }
}
