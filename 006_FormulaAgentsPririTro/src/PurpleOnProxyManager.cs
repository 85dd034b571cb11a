/*
 * Manages the proxy over a YetiAgentRemote channel: it starts the proxy process through the
 * executor, turns the channel on and off, sends numbered messages, and converts incoming JSON into
 * typed requests. Connect re-registers the remote's handlers before TurnOn, so repeated connects
 * never subscribe twice. Close asks a connected proxy to exit, drops the handlers, forgets the
 * cached port and turns the channel off. Incoming camel-case JSON becomes a PurpleOnMessage, is
 * mapped through its id's PurpleOnModelAttribute to a RequestBase, and is raised as
 * PurpleOnMessageReceived. Send and receive failures are logged at Debug level and never rethrown.
 */
using Formula.Agents.PririTro.Attributes;
using Formula.Agents.PririTro.Models;
using Formula.Core.Extensions;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Handlers;
using Formula.Services.Log.Models;
using Formula.Services.Platform.Helpers;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using YetiAgentRemote.NetStandard;

namespace Formula.Agents.PririTro
{
    public class PurpleOnProxyManager : IPurpleOnProxyManager
    {
        private readonly ILogHandler _logHandler;
        private readonly IPurpleOnProxyExecutor _purpleOnExecutor;
        private readonly YetiAgentRemote.NetStandard.YetiAgentRemote _remote;
        private readonly JsonSerializerSettings _settings;

        /// <summary>
        /// Cached port from GetAvailablePort; zero means it has not been fetched yet, and Close
        /// resets it.
        /// </summary>
        private int _purpleOnPort;

        public PurpleOnProxyManager(IPurpleOnProxyExecutor purpleOnExecutor, ILogHandler logHandler,
            int remotePort = 0, int maximumRemotePort = 0)
        {
            _purpleOnExecutor = purpleOnExecutor ?? throw new ArgumentNullException("purpleOnExecutor");
            _logHandler = logHandler ?? throw new ArgumentNullException("logHandler");

            // When both limits are left at zero, the remote uses the 28400 to 29000 range.
            // Otherwise the given pair is passed as is, even when only one of them is non-zero.
            if (remotePort == 0 && maximumRemotePort == 0)
            {
                _remote = new YetiAgentRemote.NetStandard.YetiAgentRemote(28400, 29000);
            }
            else
            {
                _remote = new YetiAgentRemote.NetStandard.YetiAgentRemote(remotePort, maximumRemotePort);
            }

            // Used only to read incoming messages; the camel-case resolver names PurpleOnMessage's
            // unattributed Id and Data as "id" and "data".
            _settings = new JsonSerializerSettings
            {
                ContractResolver = new CamelCasePropertyNamesContractResolver()
            };
        }

        public event EventHandler<PurpleOnProxyEventArgs> PurpleOnMessageReceived;

        public bool IsConnected => _remote.IsConnected;

        public void Connect()
        {
            if (!IsConnected)
            {
                // Removing the handlers before adding them keeps each one attached once, even when
                // Connect runs again after a drop.
                UnRegisterEventHandlers();

                RegisterEventHandlers();

                _remote.TurnOn();
            }
        }

        public void Disconnect()
        {
            if (IsConnected)
            {
                _remote.TurnOff();
            }
        }

        public int GetPort()
        {
            // A new port is fetched whenever the channel is disconnected or nothing is cached. The
            // first call while connected stores the port, and later calls while still connected
            // return that stored value.
            if (!IsConnected || _purpleOnPort == 0)
            {
                return _purpleOnPort = _remote.GetAvailablePort("/purple-on");
            }

            return _purpleOnPort;
        }

        public void Close()
        {
            if (IsConnected)
            {
                // The exit request goes out only while connected and before the handlers are
                // removed; a failed send is only logged, so Close carries on.
                SendMessage(MessageIdsToProxy.ExitProxy, new ProxyExitRequest());

                UnRegisterEventHandlers();
            }

            _purpleOnPort = 0;

            // TurnOff runs even when the channel was not connected.
            _remote.TurnOff();
        }

        public void Start(PurpleOnProxyStartInfo info, bool isSupportPurpleOn)
        {
            // Whether the process actually launched is not reported to the caller.
            _purpleOnExecutor.Execute(info, isSupportPurpleOn);
        }

        public event EventHandler ProxyConnected;

        public event EventHandler ProxyDisconnected;

        public void SendMessage(MessageIdsToProxy id, object data = null)
        {
            // Logging and sending both run inside InvokeRequest, so an exception from either is
            // logged and not thrown to the caller.
            InvokeRequest(() =>
            {
                LogMessage($"[PurpleOnProxyManager][SendMessage] isConnected: {_remote.IsConnected}, id : ({(int)id}){id}, data : {JsonConvertHelper.ToJsonString(data, Formatting.None)}");

                _remote.RequestMessage((int)id, data);
            }, LogException);
        }

        private void RegisterEventHandlers()
        {
            _remote.Connected += ProxyOnConnected;
            _remote.Disconnected += ProxyOnDisconnected;
            _remote.MessageReceived += ProxyOnMessageReceived;
            _remote.RemoteError += ProxyOnError;
        }

        private void UnRegisterEventHandlers()
        {
            _remote.Connected -= ProxyOnConnected;
            _remote.Disconnected -= ProxyOnDisconnected;
            _remote.MessageReceived -= ProxyOnMessageReceived;
            _remote.RemoteError -= ProxyOnError;
        }

        private void InvokeRequest(Action action, Action<PurpleOnProxyException> errorAction)
        {
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            try
            {
                action.Invoke();
            }
            catch (Exception ex)
            {
                // With a null errorAction, the wrapped failure is dropped without a trace.
                errorAction?.Invoke(new PurpleOnProxyException(ex.Message, ex));
            }
        }

        private void ProxyOnMessageReceived(object sender, YetiMessageEventArgs e)
        {
            try
            {
                var message = JsonConvert.DeserializeObject<PurpleOnMessage>(e.Message, _settings);
                if (message == null)
                {
                    // A null result, for example from the text "null", is turned into an exception
                    // so it is logged the same way as malformed JSON.
                    throw new Exception("message is null");
                }

                LogMessage($"[{nameof(PurpleOnProxyManager)}][{nameof(ProxyOnMessageReceived)}] {message}");

                // Subscribers run inside this try, so an exception thrown by a handler is also
                // logged as a receive failure.
                PurpleOnMessageReceived?.Invoke(this, CreatePurpleOnProxyEventArgs(message));
            }
            catch (Exception ex)
            {
                LogException(new PurpleOnProxyException("Failed to receive message", ex));
            }
        }

        private PurpleOnProxyEventArgs CreatePurpleOnProxyEventArgs(PurpleOnMessage purpleOnMessage)
        {
            // The id's enum member must carry PurpleOnModelAttribute, and Data must convert to
            // that attribute's model type as a RequestBase. Otherwise NotSupportedException
            // carries the message text, and the caller logs it.
            if (purpleOnMessage.Id.GetAttribute<PurpleOnModelAttribute>() is PurpleOnModelAttribute attribute &&
                purpleOnMessage.Data.ToObject(attribute.ModelType) is RequestBase requestData)
            {
                return new PurpleOnProxyEventArgs(purpleOnMessage.Id, requestData);
            }
            else
            {
                throw new NotSupportedException(purpleOnMessage.ToString());
            }
        }

        private void ProxyOnDisconnected(object sender, EventArgs e)
        {
            ProxyDisconnected?.Invoke(this, e);
        }

        private void ProxyOnConnected(object sender, EventArgs e)
        {
            ProxyConnected?.Invoke(this, e);
        }

        /// <summary>
        /// Remote errors are only logged and are not raised as events.
        /// </summary>
        private void ProxyOnError(object sender, RemoteErrorEventArgs e)
        {
            LogMessage(e.RemoteError.ToString());
        }

        private void LogException(PurpleOnProxyException exception)
        {
            _logHandler.WriteException(exception, exception.Message, null, LogType.Debug);
        }

        private void LogMessage(string message)
        {
            _logHandler.WriteLog(message, LogType.Debug);
        }
    }
}
