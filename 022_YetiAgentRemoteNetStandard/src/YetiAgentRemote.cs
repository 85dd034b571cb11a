/*
 * Manages one WebSocket client connection to a local endpoint and turns its callbacks into .NET
 * events. GetAvailablePort picks a free local port and builds EndPoint. TurnOn then opens a socket
 * to that EndPoint asynchronously, and the socket's open, close, error and message callbacks drive
 * IsConnected and the public events. RequestMessage wraps an id and payload as JSON through
 * MessageBuilder and sends it over the current socket. EndPoint is set only in GetAvailablePort,
 * so that method must run before TurnOn. When the socket closes, the instance turns itself off and
 * drops the socket, so reconnecting takes another TurnOn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using WebSocketSharp;

namespace YetiAgentRemote.NetStandard
{
    public class YetiAgentRemote
    {
        /// <summary>
        /// GetPort adds this step to Port on each call, so each search starts 100 ports past the
        /// previous port.
        /// </summary>
        public const int IncreasePortValue = 100;

        private const string DefaultWebSocketProtocol = "/purple-on";
        public readonly int DefaultRemotePort;
        /// <summary>
        /// Once Port has reached this value, the next GetPort call restarts from DefaultRemotePort.
        /// </summary>
        public readonly int MaximumPort;

        private bool _isConnected;
        /// <summary>
        /// Holds the current socket; Connect replaces it and TurnOff sets it to null.
        /// </summary>
        private WebSocket _webSocket;

        public YetiAgentRemote(int defaultRemotePort = 28400, int maximumPort = 29000)
        {
            DefaultRemotePort = defaultRemotePort;
            MaximumPort = maximumPort;
            Port = DefaultRemotePort;
        }

        public string WebSocketPath { get; private set; }

        public int Port { get; private set; }

        public string EndPoint { get; private set; }

        public bool IsTurnedOn { get; private set; }

        public bool IsConnected
        {
            get
            {
                return _isConnected;
            }
            // Every assignment raises Connected or Disconnected, even when the value does not
            // change.
            private set
            {
                _isConnected = value;

                if (_isConnected)
                {
                    OnConnected();
                    return;
                }

                OnDisconnected();
            }
        }

        public event EventHandler Connected;
        public event EventHandler Disconnected;
        public event EventHandler<YetiMessageEventArgs> MessageReceived;
        public event EventHandler<YetiMessageEventArgs> MessageSent;
        public event EventHandler<RemoteErrorEventArgs> RemoteError;
        public event EventHandler<ExceptionEventArgs> InnerError;

        private void OnConnected()
        {
            if (Connected == null) { return; }

            // Handlers receive null rather than EventArgs.Empty; Disconnected below does the same.
            Connected(this, null);
        }

        private void OnDisconnected()
        {
            if (Disconnected == null) { return; }

            Disconnected(this, null);
        }

        private void OnMessageReceived(string message)
        {
            if (MessageReceived == null) { return; }

            MessageReceived(this, new YetiMessageEventArgs(message));
        }

        private void RaiseMessageSent(string message)
        {
            if (MessageSent == null) { return; }

            MessageSent(this, new YetiMessageEventArgs(message));
        }

        private void OnRemoteError(RemoteError error)
        {
            // A null error is reported to InnerError as a NullReferenceException instead of
            // raising RemoteError.
            if (error == null)
            {                
                OnInnerError(new NullReferenceException($"RemoteError is null"));
                return;
            }

            if (RemoteError == null) { return; }

            RemoteError(this, new RemoteErrorEventArgs(error));
        }
        
        private void OnInnerError(Exception ex)
        {
            if (InnerError == null) { return; }

            InnerError(this, new ExceptionEventArgs(ex));
        }

        public int GetAvailablePort(string webSocketPath = DefaultWebSocketProtocol)
        {
            // The path is checked and stored before the search, so a null path throws before Port
            // or EndPoint change.
            WebSocketPath = webSocketPath ?? throw new ArgumentNullException(nameof(webSocketPath));
            try
            {
                // Each call moves the search start forward; a fresh instance with default
                // arguments searches from 28500.
                int startingPort = GetPort();
                IPGlobalProperties properties = IPGlobalProperties.GetIPGlobalProperties();
                IEnumerable<int> tcpConnectionPorts = properties.GetActiveTcpConnections()
                                    .Where(n => n.LocalEndPoint.Port >= startingPort)
                                    .Select(n => n.LocalEndPoint.Port);

                IEnumerable<int> tcpListenerPorts = properties.GetActiveTcpListeners()
                                    .Where(n => n.Port >= startingPort)
                                    .Select(n => n.Port);

                IEnumerable<int> udpListenerPorts = properties.GetActiveUdpListeners()
                                    .Where(n => n.Port >= startingPort)
                                    .Select(n => n.Port);

                // Takes the lowest port at or above startingPort that no active TCP connection,
                // TCP listener or UDP listener uses locally.
                Port = Enumerable.Range(startingPort, ushort.MaxValue)
                    .Where(i => !tcpConnectionPorts.Contains(i))
                    .Where(i => !tcpListenerPorts.Contains(i))
                    .Where(i => !udpListenerPorts.Contains(i))
                    .FirstOrDefault();
            }
            catch (Exception)
            {
                // If querying the network state throws, Port falls back to DefaultRemotePort
                // without checking whether that port is free.
                Port = DefaultRemotePort;
            }
            finally
            {
                EndPoint = CreateLocalhostEndPoint(Port, WebSocketPath);
            }
            return Port;
        }

        private int GetPort()
        {
            // Wraps at MaximumPort. With the defaults, 28900 becomes 29000; on the next call 29000
            // resets to 28400 and becomes 28500.
            if (Port >= MaximumPort)
            {
                Port = DefaultRemotePort;
            }
            return Port += IncreasePortValue;
        }

        private static string CreateLocalhostEndPoint(int port, string path) => $"ws://localhost:{port}{path}";

        public void TurnOn()
        {
            // The flag is set before connecting. Connect returns before the socket opens, so
            // IsConnected stays false until the OnOpen handler runs.
            IsTurnedOn = true;

            Connect();
        }

        public void TurnOff()
        {
            IsTurnedOn = false;

            // Clear reports a close failure and then rethrows it, and in that case _webSocket is
            // not set to null.
            Clear(_webSocket);

            _webSocket = null;
        }

        private void Connect()
        {
            Clear(_webSocket);

            _webSocket = new WebSocket(EndPoint);

            LinkEvents(_webSocket);

            // ConnectAsync returns at once; a successful open is signaled only through the OnOpen
            // handler linked above.
            _webSocket.ConnectAsync();
        }

        private void Clear(WebSocket ws)
        {
            try
            {
                if (ws == null) { return; }

                ws.Close();
            }
            catch (Exception ex)
            {
                OnInnerError(ex);
                throw;
            }
        }

        private void LinkEvents(WebSocket ws)
        {
            // Uses the socket's exception when there is one; otherwise it wraps the error text in
            // a plain Exception.
            ws.OnError += (sender, e) => { OnInnerError(e.Exception ?? new Exception(e.Message)); bool isConnected = ws.IsAlive; };
            ws.OnMessage += (sender, e) =>
            {
                // Ping frames return here and binary frames raise no event, so only text frames
                // reach MessageReceived.
                if (e.IsPing) { return; }

                if (e.IsText)
                {
                    try
                    {
                        OnMessageReceived(e.Data);
                    }
                    catch (Exception ex)
                    {
                        OnInnerError(ex);
                        // An exception from a MessageReceived handler is reported to InnerError
                        // and then rethrown into the socket library's callback.
                        throw;
                    }
                }
            };
            ws.OnClose += (sender, e) =>
            {
                // Disconnected is raised before TurnOff resets IsTurnedOn, so on a remote close
                // its handlers still see IsTurnedOn true.
                IsConnected = false;

                TurnOff();
            };
            ws.OnOpen += (sender, args) =>
            {
                IsConnected = true;
            };
        }

        private void Send(string message)
        {
            // Messages are not queued: a send before the socket opens or after it closes is
            // reported to InnerError, and the message is dropped.
            if (_webSocket == null || !_webSocket.IsAlive)
            {
                OnInnerError(new Exception("Socket is null or not alive!"));
                return;
            }

            _webSocket.Send(message);

            // MessageSent fires only after Send returns without throwing.
            RaiseMessageSent(message);
        }

        public void RequestMessage(int id, object data = null)
        {
            // With a GameMeta payload this sends e.g. {"id":5,"data":{"appId":"x","processId":7}}.
            Send(MessageBuilder.BuildMessage(id, data));
        }
    }
}
