/*
 * Holds a gateway host and port. HostWithProtocol prefixes the host with a scheme chosen from the
 * port, or returns the bare host when none applies.
 */
using Formula.Core.Helpers;

namespace Formula.Data.Launcher
{
    public class NcGatewayInfo
    {
        public string Host { get; set; }
        public int Port { get; set; }

        public string HostWithProtocol
        {
            get
            {
                var preffix = WellKnownPortHelper.GetProtocol(Port);
                return string.IsNullOrEmpty(preffix) ? Host : $"{preffix}://{Host}";
            }
        }
    }
}
