/*
 * Declares connectivity levels and a disposable network watcher built on the Windows Network List
 * Manager COM interfaces. The watcher implements the manager's event sink interface. It keeps the
 * connection point and cookie of its event subscription, a timeout, a log handler, a service and
 * the handlers for connectivity changes.
 */
using ZalvoMex.Events;
using System;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using Formula.Services.Log;
using Formula.Services.Log.Handlers;
using ZalvoMex.Services;

namespace ZalvoMex.Managers
{
    public enum NetworkConnectivity
    {
        Disconnected = 0x0,
        IpV4NoTraffic = 0x1,
        IpV6NoTraffic = 0x2,
        IpV4Subnet = 0x3,
        IpV4LocalNetwork = 0x4,
        IpV4Internet = 0x5,
        IpV6Subnet = 0x6,
        IpV6LocalNetwork = 0x7,
        IpV6Internet = 0x8
    }

    public sealed class NetworkManager : IDisposable, INetworkListManagerEvents
    {
        private readonly TimeSpan _defaultTimeout;
        private readonly INetworkListManager _networkListManager;
        private readonly ILogHandler _logHandler;
        private readonly IFreeApiService _freeApiService;

        private readonly Guid _eventGuid;
        /// <summary>
        /// Cookie from the event-sink registration on _connectionPoint. The same value is needed to
        /// unregister that sink.
        /// </summary>
        private readonly int _cookie;
        private readonly IConnectionPoint _connectionPoint;
        private readonly NLM_CONNECTIVITY[] _nlmConnectivity;

        private bool _disposed;
        private EventHandler<NetworkConnectivityEventArgs> _networkConnectivityChanged;
    }
}
