/*
 * Wraps one NcStsSocket connection for login and account requests, builds a new socket on each
 * token login and forwards its kick, push-message, reconnection and play-ended events to its own
 * subscribers. Most request methods send a command through the current socket, then poll a result
 * property or token every 100 ms until it arrives or Timeout milliseconds pass, and return a
 * timeout result instead of throwing. TokenLoginAsync is the only shown method that creates the
 * socket, so it must run before the request methods, most of which read _socket without a null
 * check. Kicks with subscribers, reconnection requests and Dispose all go through ClearSocket,
 * which detaches the handlers and drops the socket.
 */
using Formula.Core.Helpers;
using Formula.Data.Launcher;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Handlers;
using Formula.Services.Log.Models;
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Sts;
using Formula.Services.Platform.Sts.Data;
using Formula.Services.Platform.Sts.Reply;
using Formula.Services.Platform.Sts.Result;
using System;
using System.Threading.Tasks;

namespace Formula.Services.Platform.Services
{
    public class CliGate : IDisposable
    {
        private readonly ILogHandler _logHandler;
        private readonly NcGatewayInfo _ncGatewayInfo;
        private bool _disposed;
        /// <summary>
        /// Replaced by InitSocket and set to null by ClearSocket; request methods copy it to a
        /// local first, so a clear during a wait does not swap the instance they poll.
        /// </summary>
        private NcStsSocket _socket;
        public string AppId { get; }

        /// <summary>
        /// True only while a socket exists and reports itself connected; false before the first
        /// login and after any ClearSocket.
        /// </summary>
        public bool IsAuthenticated => _socket?.IsConnected ?? false;

        public string ProgramId { get; }

        public string ProviderCode { get; }
        /// <summary>
        /// Null until the socket holds a login result that contains a user.
        /// </summary>
        public string UserId => _socket?.LoginResult?.LoginResult?.UserId;

        public int Timeout { get; }

        public CliGate(ILogHandler logHandler,
                       NcGatewayInfo ncGatewayInfo,
                       string appId,
                       string programId,
                       string providerCode = "np",
                       int timeoutSeconds = -1)
        {
            _logHandler = logHandler ?? throw new ArgumentNullException(nameof(logHandler));
            _ncGatewayInfo = ncGatewayInfo ?? throw new ArgumentNullException(nameof(ncGatewayInfo));
            AppId = appId;
            ProgramId = programId;
            ProviderCode = providerCode;
            // Stored in milliseconds: a positive timeoutSeconds is used as given, otherwise the
            // provider's seconds value; e.g. 10 becomes 10000, which the polling loops compare
            // against elapsed TickCount.
            Timeout = (timeoutSeconds > 0 ? timeoutSeconds : TimeoutProvider.Current.GetTimeoutSeconds()) * 1000;
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        public event EventHandler<MapPushMessageEventArgs> PushMessageReceived;

        public event EventHandler NeedReconnection;
        public event EventHandler<NotifyPlayEndedEventArgs> NotifyPlayEnded;

        /// <summary>
        /// Runs once; the managed branch disconnects a connected socket before ClearSocket detaches
        /// and disposes it.
        /// </summary>
        protected virtual void Dispose(bool disposable)
        {
            if (_disposed)
                return;

            if (disposable)
            {
                Logout();

                ClearSocket();
            }


            _disposed = true;
        }


        /// <summary>
        /// Raised after the socket has been cleared; if nobody subscribes, a kick leaves the socket
        /// in place.
        /// </summary>
        public event EventHandler<KickReason> Kicked;

        public void Logout() {
            if (_socket?.IsConnected ?? false)
                _socket.Disconnect();
        }

        /// <summary>
        /// Disposes any previous socket first, so only one socket at a time is wired to this gate's
        /// handlers.
        /// </summary>
        private void InitSocket()
        {
            ClearSocket();

            WriteLog($"Initialize socket");

            _socket = new NcStsSocket(_logHandler, _ncGatewayInfo.Host, _ncGatewayInfo.Port, Timeout)
            {
                LoggingEnabled = true
            };

            _socket.Kicked += Socket_Kicked;
            _socket.PushMessageReceived += SocketOnPushMessageReceived;
            _socket.NeedReconnection += SocketOnNeedReconnection;
            _socket.NotifyPlayEnded += NotifyPlayEndedReceived;
        }

        private void SocketOnPushMessageReceived(object sender, MapPushMessageEventArgs e)
        {
            OnPushMessageReceived(e);
        }

        /// <summary>
        /// Continues a login that was paused for secondary authentication, using the socket that
        /// TokenLoginAsync created.
        /// </summary>
        public async Task<ValidateResult> LoginFinishAfterVerifySecondaryAuthAsync()
        {
            var socket = _socket;
            // Clears the earlier result so the loop below waits for the result of this resumed
            // step instead of returning the paused one at once.
            socket.LoginResult = null;
            socket.ResumeLoginFinish();
            int startTime = Environment.TickCount;
            bool isLocalTimeout = false;

            while (true)
            {
                await Task.Delay(100).ConfigureAwait(false);

                if (socket.LoginResult != null)
                {
                    break;
                }

                // With Timeout at 10000 the loop gives up after about 100 polls of 100 ms.
                if ((Environment.TickCount - startTime) >= Timeout)
                {
                    isLocalTimeout = true;
                    break;
                }

            }
            
            if (isLocalTimeout)
            {
                // A local timeout comes back as an ERROR result with code -100 rather than as an
                // exception.
                return new ValidateResult
                {
                    ValidateResultStatus = ValidateResultStatus.ERROR,
                    ValidateMessageType = ValidateMessageType.Message,
                    ErrorResult = new AppErrorResult { Error = -100, Text = "Local Timeout" },
                    LoginResult = null
                };
            }

            return socket.LoginResult;
        }
        /// <summary>
        /// Returns the token, or an empty string if the socket is not connected or no token arrives
        /// within Timeout.
        /// </summary>
        public async Task<string> RequestTokenAsync (string appId)
        {
            WriteLog("RequestToken Start", "Login");

            if (string.IsNullOrEmpty(appId))
                throw new ArgumentNullException(nameof(appId));

            var socket = _socket;
            if (!(socket?.IsConnected ?? false))
            {
                WriteLog("Invalid call of RequestTokenAsync when CliGate socket disconnected.", "Login");
                return string.Empty;
            }

            int startTime = Environment.TickCount;

            bool isLocalTimeout = false;

            socket.AuthRequestToken(appId);
            while (true)
            {
                await Task.Delay(100).ConfigureAwait(false);
                
                // A null or empty value from PopToken means no token has arrived yet.
                var token = socket.PopToken();
                if (!string.IsNullOrEmpty(token))
                    return token;

                var spendTime = Environment.TickCount - startTime;
                if (spendTime >= Timeout)
                {
                    isLocalTimeout = true;
                    WriteLog($"RequestToken Local Timeout. spendTime: {spendTime}", "Login");
                    break;
                }
            }

            if (isLocalTimeout)
                return string.Empty;

            return null;
        }

        public async Task<AddIpResult> SaveMyIpAsync()
        {
            var socket = _socket;
            // Sends the IP-add command, then waits for the socket to fill AddIpResult.
            socket.IpAuthzAddIp();
            int startTime = Environment.TickCount;
            while ((Environment.TickCount - startTime) < Timeout)
            {
                await Task.Delay(100).ConfigureAwait(false);

                if (socket.AddIpResult != null)
                {
                    var result = socket.AddIpResult;
                    // Reset after reading, so a later call waits for its own reply instead of
                    // reusing this one.
                    socket.AddIpResult = null;
                    return result;
                }
            }

            // Reached only when no reply arrived within Timeout.
            return new AddIpResult(NPCliGateResultStatus.TimeOut);
        }

        /// <summary>
        /// Same send-then-poll pattern as SaveMyIpAsync, here reading and resetting
        /// SendIpAuthCodeResult.
        /// </summary>
        public async Task<SendIpAuthCodeResult> SendIpAuthCodeAsync()
        {
            var socket = _socket;
            socket.SendIpAuthCode();
            int startTime = Environment.TickCount;
            while ((Environment.TickCount - startTime) < Timeout)
            {
                await Task.Delay(100).ConfigureAwait(false);

                if (socket.SendIpAuthCodeResult != null)
                {
                    var result = socket.SendIpAuthCodeResult;
                    socket.SendIpAuthCodeResult = null;
                    return result;
                }
            }

            return new SendIpAuthCodeResult(NPCliGateResultStatus.TimeOut);
        }


        /// <summary>
        /// Starts a fresh connection authenticated by token; the socket it creates is the one the
        /// other request methods use.
        /// </summary>
        public async Task<ValidateResult> TokenLoginAsync(string token, string providerCode = "np")
        {
            WriteLog("Token Login start", "Login");

            // Timing starts before the socket is built, so setup time counts against Timeout.
            int startTime = Environment.TickCount;

            bool isLocalTimeout = false;
            InitSocket();
            var socket = _socket;
            // ProgramId is parsed with Convert.ToInt32, which throws for non-numeric text; the
            // providerCode argument is sent here rather than the ProviderCode property.
            _socket.ConnectWithToken(AppId, Convert.ToInt32(ProgramId), providerCode, token);

            WriteLog("Start local timeout check.", "Login");

            while (true)
            {
                await Task.Delay(100).ConfigureAwait(false);

                // Any non-null LoginResult ends the wait, whether it reports success or an error.
                if (socket.LoginResult != null)
                    break;

                var spendTime = Environment.TickCount - startTime;
                if (spendTime >= Timeout)
                {
                    WriteLog($"TokenLogin Local Timeout. spendTime: {spendTime}", "Login");
                    isLocalTimeout = true;
                    break;
                }
            }

            if (isLocalTimeout)
            {
                return new ValidateResult
                {
                    ValidateResultStatus = ValidateResultStatus.ERROR,
                    ValidateMessageType = ValidateMessageType.Message,
                    ErrorResult = new AppErrorResult { Error = -100, Text = "Local Timeout" },
                    LoginResult = null
                };
            }

            return socket.LoginResult;
        }

        /// <summary>
        /// Passes the request straight to the socket's awaitable call, with no polling loop;
        /// updateKey may be null.
        /// </summary>
        public Task<ReplyMessage> GetPushTokenAsync(string appId, string updateKey = null)
        {
            if (string.IsNullOrEmpty(appId))
                throw new ArgumentNullException(nameof(appId));

            return _socket.GetPushTokenAsync(new PushTokenRequest
            {
                UpdateKey = updateKey,
                AppId = appId
            });
        }
        
        public Task<ReplyMessage> RefreshUpdateKeyAsync(string updateKey)
        {
            if(string.IsNullOrEmpty(updateKey))
                throw new ArgumentNullException(nameof(updateKey));

            return _socket.RefreshUpdateKeyAsync(new RefreshUpdateKeyRequest
            {
                UpdateKey = updateKey
            });
        }

        /// <summary>
        /// Raised with this gate as the sender, not the socket.
        /// </summary>
        protected virtual void OnPushMessageReceived(MapPushMessageEventArgs e)
        {
            PushMessageReceived?.Invoke(this, e);
        }

        protected void WriteLog(string message, string tracker = null)
        {
            _logHandler.WriteLog($"[CliGate] {message}", LogType.DeveloperDebug, tracker: tracker);
        }

        protected void WriteException(Exception exception)
        {
            _logHandler.WriteException(exception, "CliGate", specificLogTypes: LogType.DeveloperDebug);
        }

        private void Socket_Kicked(object sender, KickReason reason)
        {
            RaiseKicked(reason);
        }

        /// <summary>
        /// Handlers are detached before Dispose so the old socket cannot call back into this gate;
        /// _socket is set to null in finally even if disposal throws, and that exception is only
        /// logged.
        /// </summary>
        private void ClearSocket()
        {
            if (_socket == null)
                return;

            try
            {
                _socket.Kicked -= Socket_Kicked;
                _socket.PushMessageReceived -= SocketOnPushMessageReceived;
                _socket.NeedReconnection -= SocketOnNeedReconnection;
                _socket.NotifyPlayEnded -= NotifyPlayEndedReceived;
                _socket.Dispose();
                WriteLog($"Start local timeout check.");
            }
            catch (Exception e)
            {
                WriteException(e);
            }
            finally
            {
                _socket = null;
            }
        }

        /// <summary>
        /// With no subscribers this returns early and leaves the current socket in place.
        /// </summary>
        private void RaiseKicked(KickReason reason)
        {
            if (Kicked == null)
                return;

            ClearSocket();
            Kicked.Invoke(this, reason);
        }

        private void SocketOnNeedReconnection(object sender, EventArgs e)
        {
            // Clearing first means subscribers already see IsAuthenticated as false when notified.
            ClearSocket();
            NeedReconnection?.Invoke(this, e);
        }
        /// <summary>
        /// Forwards play-ended notifications with this gate as the sender.
        /// </summary>
        private void NotifyPlayEndedReceived(object sender, NotifyPlayEndedEventArgs e)
        {
            OnNotifyPlayEndedReceived(e);
        }
        private void OnNotifyPlayEndedReceived(NotifyPlayEndedEventArgs e)
        {
            NotifyPlayEnded?.Invoke(this, e);
        }

    }
}
