/*
 * A device list with a registration limit, plus derived count and usage flags.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
  
namespace Formula.Services.Platform.Data.SecondaryAuth
{
    public class DeviceAuthStatusResult
    {
        public const int DefaultLimitCount = 5;

        /// <summary>
        /// These defaults make an unpopulated result read as an empty list with a limit of 5.
        /// </summary>
        public DeviceAuthStatusResult()
        {
            Devices = Enumerable.Empty<DeviceAuthStatusItem>();
            Limit = DefaultLimitCount;
        }

        public int Limit { get; set; }

        public IEnumerable<DeviceAuthStatusItem> Devices { get; set; }

        /// <summary>
        /// Count() walks the sequence on every read; a null Devices gives 0, which makes Used
        /// false.
        /// </summary>
        [JsonIgnore]
        public int DeviceCount => Devices?.Count() ?? 0;

        [JsonIgnore]
        public bool Used => DeviceCount != 0;
    }
}
