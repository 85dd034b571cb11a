using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;

namespace Formula.Services.Helpers
{
	/// <summary>
	/// Provides network related helper functions.
	/// </summary>
	public static class NetworkHelper
	{
		private const string DefaultIp = "127.0.0.1";

		/// <summary>
		/// Gets the client ip for service using the local host entry. (not stable)
		/// </summary>
		/// <remarks>
		/// This method uses the first IPv4 address of the local host entry. Falls back to the loopback address if none is available.
		/// </remarks>
		public static string GetClientIp()
		{
			// Loopback is the result whenever DNS fails or returns no IPv4 address, so callers
			// never get null or empty.
			var resultAddress = DefaultIp;

			try
			{
				// Only IPv4 entries are considered. On a host with several adapters, the first one
				// DNS lists wins.
				var address = Dns.GetHostEntry(Dns.GetHostName()).AddressList.FirstOrDefault(c => c.AddressFamily == AddressFamily.InterNetwork);
				if (address == null)
					return DefaultIp;

				resultAddress = address.ToString();
			}
			catch (Exception)
			{
				return resultAddress;
			}

			return resultAddress;
		}

		/// <summary>
		/// Gets the client ip for service.
		/// </summary>
		/// <remarks>
		/// https://stackoverflow.com/a/27376368
		/// </remarks>
		public static string GetClientIp2()
		{
			var resultAddress = DefaultIp;

			try
			{
				// Connecting a UDP socket sends no packet. It only makes the OS choose the local
				// interface that routes to that address, which LocalEndPoint then reports.
				using (var socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.IP))
				{
					// uses this ip (can be unreachable)
					socket.Connect("8.8.8.8", 65530);
					resultAddress = (socket.LocalEndPoint as IPEndPoint).Address.ToString();
				}
			}
			catch (Exception)
			{
				return resultAddress;
			}

			return resultAddress;
		}

		/// <summary>
		/// Gets the first address in the address list of local or remote host. If "host" parameter is an address, this operation does not connect remote host.
		/// </summary>
		/// <param name="host">Host name or host address.</param>
		/// <param name="hostAddress">Result value of host address.</param>
		/// <returns>True if a network address is successfully found for specified host. otherwise, false.</returns>
		public static bool GetHostEntry(string host, out string hostAddress)
		{
			try
			{
				// This is assigned first so the out parameter is set on every return path.
				hostAddress = string.Empty;

				if (string.IsNullOrEmpty(host))
					return false;

				IPAddress inputAddress = null;

				// A literal address is returned as given, including IPv6, with no DNS lookup.
				if (!IPAddress.TryParse(host, out inputAddress))
				{
					var hostEntry = Dns.GetHostEntry(host);
					inputAddress = hostEntry.AddressList.FirstOrDefault(c => c.AddressFamily == AddressFamily.InterNetwork);
				}

				// If DNS returns no IPv4 entry, inputAddress is null here. That ends up in the
				// catch, which returns false.
				hostAddress = inputAddress.ToString();
			}
			catch (Exception)
			{
				hostAddress = string.Empty;
				return false;
			}

			return true;
		}

		/// <summary>
		/// Determine the network availability.
		/// </summary>
		/// <returns>Availability. true if the network is available, otherwise false.</returns>
		public static bool IsNetworkAvailable()
		{
			// This reports only that some non-loopback interface is up. It does not mean a given
			// server can be reached.
			return NetworkInterface.GetIsNetworkAvailable();
		}
	}
}
