/*
 * Wraps a failure while reading device information, together with the network interface and
 * physical address involved. Either may be absent, and the two Is properties report whether each
 * was supplied. The message is taken from the inner exception.
 */
using System;
using System.Net.NetworkInformation;

namespace Formula.Core.Exceptions
{
    public class DeviceInfoException : Exception
    {
        public DeviceInfoException(Exception e, NetworkInterface networkInterface, string physicalAddress) : base(e?.Message, e)
        {
            NetworkInterface = networkInterface;
            PhysicalAddress = physicalAddress;
        }

        public NetworkInterface NetworkInterface { get; }
        public bool IsNetworkInterface => NetworkInterface != null;

        public string PhysicalAddress { get; }
        public bool IsPhysicalAddress => !string.IsNullOrEmpty(PhysicalAddress);
    }
}
