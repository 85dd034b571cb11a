/*
 * Contract for a proxy connection: start it from start info, connect, disconnect or close it, read
 * its port, send messages keyed by MessageIdsToProxy, and raise events for incoming messages and
 * connection changes.
 */
using System;
using Formula.Agents.PririTro.Models;

namespace Formula.Agents.PririTro
{
    public interface IPurpleOnProxyManager
    {
        bool IsConnected { get; }

        void Start(PurpleOnProxyStartInfo info, bool isSupportPurpleOn);

        void Disconnect();

        void Connect();

        int GetPort();

        event EventHandler<PurpleOnProxyEventArgs> PurpleOnMessageReceived;

        event EventHandler ProxyConnected;

        event EventHandler ProxyDisconnected;

        /// <summary>
        /// Data defaults to null, so an id can be sent with no payload.
        /// </summary>
        void SendMessage(MessageIdsToProxy id, object data = null);

        void Close();
    }
}
