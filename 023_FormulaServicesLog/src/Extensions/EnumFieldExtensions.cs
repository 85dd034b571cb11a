/*
 * Collapses detailed hardware enum values into a few coarse buckets for logging. Disk media types
 * become Hdd or Ssd. Network interface types become Ethernet, Wireless80211 or Unknown. Both
 * methods are stateless extension methods, and each returns a value of the same enum type it
 * receives.
 */
using System.Net.NetworkInformation;
using Formula.Core.Types;

namespace Formula.Services.Log.Extensions
{
    public static class EnumFieldExtensions
    {
        /// <summary>
        /// 디스크 드라이브 타입의 로깅 타입 변환
        /// </summary>
        /// <param name="mediaType">Physical disk media type</param>
        /// <returns>Physical disk logging media type</returns>
        public static PhysicalDiskMediaType GetLoggingType(this PhysicalDiskMediaType mediaType)
        {
            var physicalDiskLoggingMediaType = PhysicalDiskMediaType.Unknown;
            switch (mediaType)
            {
                case PhysicalDiskMediaType.Hdd:
                    physicalDiskLoggingMediaType = PhysicalDiskMediaType.Hdd;
                    break;
                // Every value other than Hdd becomes Ssd, Unknown included, so this method never
                // returns the Unknown it starts from.
                default:
                    physicalDiskLoggingMediaType = PhysicalDiskMediaType.Ssd;
                    break;
            }

            return physicalDiskLoggingMediaType;
        }

        /// <summary>
        /// 네트워크 인터페이스 타입의 로깅 타입 변환
        /// </summary>
        /// <param name="networkInterfaceType">Network interface type</param>
        /// <returns>Network interface logging type</returns>
        public static NetworkInterfaceType GetLoggingType(this NetworkInterfaceType networkInterfaceType)
        {
            var loggingType = NetworkInterfaceType.Unknown;
            switch (networkInterfaceType)
            {
                // PPP and the Ethernet variants fold into Ethernet; for example, GigabitEthernet
                // is logged as Ethernet.
                case NetworkInterfaceType.Ethernet:
                case NetworkInterfaceType.Ppp:
                case NetworkInterfaceType.Ethernet3Megabit:
                case NetworkInterfaceType.FastEthernetT:
                case NetworkInterfaceType.FastEthernetFx:
                case NetworkInterfaceType.GigabitEthernet:
                    loggingType = NetworkInterfaceType.Ethernet;
                    break;
                // Wi-Fi and the two mobile broadband types (Wwanpp, Wwanpp2) fold into
                // Wireless80211.
                case NetworkInterfaceType.Wireless80211:
                case NetworkInterfaceType.Wwanpp:
                case NetworkInterfaceType.Wwanpp2:
                    loggingType = NetworkInterfaceType.Wireless80211;
                    break;
            }

            // There is no default case, so any type not listed above, such as Loopback or Tunnel,
            // keeps the initial Unknown.
            return loggingType;
        }
    }
}
