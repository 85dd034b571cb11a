/*
 * Keeps one TCP connection to an STS server, logs in over it, and then routes every reply to the
 * matching handler. Connect or ConnectWithToken opens the socket. OnConnected starts the ping
 * timer, sends the Sts Connect message and starts the receive loop. Once that first send
 * completes, the login chain begins: SRP login uses a password hash and key data, while token
 * login uses a random premaster secret. Each reply handler sends the next step until
 * AuthLoginFinish installs the RC4 pair and OnAuthLoginFinish marks the session authenticated.
 * Callers read results from properties such as LoginResult, from events, or from tasks completed
 * through _requestedQueue, which SendData and OnReceive share under _recvLock and _sendLock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Timers;
using System.Xml;
using System.Xml.Serialization;
using Formula.Core;
using Formula.Core.Extentions;
using Formula.Core.Handlers;
using Formula.Logging.Data;
using Formula.Logging.Handlers;
using Formula.Security;
using Formula.Services.Encrypt;
using Formula.Services.Helpers;
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Data.Login;
using Formula.Services.Platform.Data.SecondaryAuth;
using Formula.Services.Sts.Data;
using Formula.Services.Sts.Reply;
using Formula.Services.Sts.Result;
using Newtonsoft.Json;
using Splat;

namespace Formula.Services.Sts
{
    /// <summary>
    /// Calling Connect or ConnectWithToken again while the socket is still connected does not
    /// reconnect. It only pushes a synthesized error through OnStsMessage.
    /// </summary>
    public class NcStsSocket : IDisposable
    {
        /// <summary>
        /// Splits each received text chunk into messages. It is handed _requestedQueue, and its
        /// output replaces _messageQueue on every receive.
        /// </summary>
        private readonly StsMessageDispatcher _messageDispatcher = new StsMessageDispatcher();
        /// <summary>
        /// Held by OnReceive for a whole chunk. SendData and Dispose take it before _sendLock, so
        /// the two locks are always taken in the same order. Handlers that send from inside
        /// OnReceive re-enter this monitor on the same thread, which Monitor allows.
        /// </summary>
        private readonly object _recvLock = new object();
        /// <summary>
        /// Pending requests keyed by transaction id. SendData adds an entry after the send call.
        /// OnReceive removes it after the reply's handler has run, so SetTaskResult can still find
        /// the completion source while the handler runs.
        /// </summary>
        private readonly Dictionary<long, StsMessageContext> _requestedQueue = new Dictionary<long, StsMessageContext>();
        private readonly object _sendLock = new object();
        /// <summary>
        /// Built once in the static constructor and used only by Serialize. The settings are UTF-8,
        /// no XML declaration, indented output, and the underlying StringWriter is left open.
        /// </summary>
        private static readonly XmlWriterSettings _xmlWriterSettings;
        private readonly ILatencyLogHandler _latencyLogHandler;
        private readonly string _serverHost;
        private readonly int _serverPort;
        private string _appId;
        private Socket _clientSocket;
        private bool _disposed;
        /// <summary>
        /// Holds the login id for SRP login or the token for token login, and AuthnToken exposes
        /// it.
        /// </summary>
        private string _clue1 = string.Empty;
        /// <summary>
        /// Holds the password only from Connect until AuthLoginStart hashes it and resets this
        /// field to empty.
        /// </summary>
        private string _clue2 = string.Empty;
        /// <summary>
        /// Only read through StsTransactionId, which pre-increments it, so the first id handed out
        /// is 1 and every read uses up an id.
        /// </summary>
        private long _incrementalStsTrasactionId;
        private int _programId;
        private RC4 _recvRc4;
        private string _requestedAuthnToken;
        /// <summary>
        /// Replaced on every send with a lambda that captures that send's latency id and headers.
        /// </summary>
        private EventHandler<SocketAsyncEventArgs> _sendCompletedHandler;
        private Queue<IStsMessage> _messageQueue = new Queue<IStsMessage>();
        private RC4 _sendRc4;
        /// <summary>
        /// For SRP this is a copy of the session key. For token login it is derived in
        /// AuthLoginFinish. Either way it seeds _sendRc4.
        /// </summary>
        private byte[] _srpClientEncryptKey;
        private byte[] _srpClientRandomKey;
        private SrpLoginPack _srpLoginPack;
        private byte[] _srpPremasterSecret;
        private byte[] _srpServerEncryptKey;
        private byte[] _srpServerPublicKey;
        private byte[] _srpServerRandomkey;
        /// <summary>
        /// Only the Connect value is tested, in OnSendCompleted. The other values set along the
        /// login chain keep a later send completion from starting the login again.
        /// </summary>
        private SrpState _srpState;
        private System.Timers.Timer _timer;
        /// <summary>
        /// Counts timer ticks since the last Ping reply. OnStsMessage resets it to 0, and the timer
        /// asks for reconnection when it reaches 3.
        /// </summary>
        private int _unreceivedPingReplyCount;

        /// <summary>
        /// Written over the local password argument in Connect after the real value is copied into
        /// _clue2.
        /// </summary>
        public const string GarbagePassword = "123456789012345678901234567890123456789012345678901234567890";

        public event EventHandler<LogEventArgs> Logging;

        public event EventHandler<MapPushMessageEventArgs> PushMessageReceived;

        public event EventHandler NeedReconnection;

        /// <summary>
        /// Builds the shared writer settings once for every instance.
        /// </summary>
        static NcStsSocket()
        {
            _xmlWriterSettings = new XmlWriterSettings
            {
                CloseOutput = false,
                Encoding = Encoding.UTF8,
                OmitXmlDeclaration = true,
                Indent = true
            };
        }

        /// <summary>
        /// Only stores settings; no socket is created here. Timeout is read as milliseconds by the
        /// push request methods.
        /// </summary>
        public NcStsSocket(string serverHost, int serverPort, int timeout)
        {
            IsAuthenticated = false;
            Timeout = timeout;
            _serverHost = serverHost;
            _serverPort = serverPort;
            _latencyLogHandler = new LatencyLogHandler(default(LatencyType));
        }

        /// <summary>
        /// Both ciphers are created only in AuthLoginFinish and cleared in Dispose. Before that
        /// point, sends and receives go out and come in as plain UTF-8 text.
        /// </summary>
        private bool MessageRC4EncrytionEnabled => _sendRc4 != null && _recvRc4 != null;
        public string AuthProviderCode { get; private set; }

        public bool LoggingEnabled { get; set; }

        /// <summary>
        /// After a token login this returns the token. After an SRP login it returns the login id,
        /// because both are kept in _clue1.
        /// </summary>
        public string AuthnToken => _clue1;

        private bool IsAuthenticated { get; set; }

        public int Timeout { get; }

        private bool IsSocketConnected => _clientSocket?.Connected == true;

        /// <summary>
        /// IsAuthenticated becomes true only in the success branch of OnAuthLoginFinish, so this
        /// stays false during the whole login chain.
        /// </summary>
        public bool IsConnected => IsSocketConnected && IsAuthenticated;

        public CliGateLoginType LoginType { get; private set; }

        public ValidateResult LoginResult { get; set; }

        public SendIpAuthCodeResult SendIpAuthCodeResult { get; set; }

        public VerifySecondaryAuthResult VerifySecondaryAuthResult { get; set; }

        public AddIpResult AddIpResult { get; set; }

        /// <summary>
        /// A getter with a side effect: every evaluation gives a new id. Methods that need the same
        /// id in two places store it in a local first.
        /// </summary>
        private long StsTransactionId => ++_incrementalStsTrasactionId;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Takes both locks in the same order as SendData, so teardown cannot interleave with a
        /// send or with processing of a received chunk. _disposed makes repeated calls return at
        /// once. Once _clientSocket is null, a pending OnReceive returns without re-arming, which
        /// ends the receive loop. Disconnected is not raised from here.
        /// </summary>
        protected virtual void Dispose(bool disposable)
        {
            lock (_recvLock)
            {
                lock (_sendLock)
                {
                    if (_disposed)
                        return;
                    if (disposable)
                    {
                        LoginResult = null;
                        _sendRc4 = null;
                        _recvRc4 = null;
                        IsAuthenticated = false;
                        LoginType = CliGateLoginType.None;
                        if (_clientSocket != null)
                        {
                            // Disconnect(false) is called only on a connected socket; the socket
                            // is disposed in every case after that.
                            if (IsSocketConnected)
                                _clientSocket.Disconnect(false);
                            _clientSocket.Dispose();
                            _clientSocket = null;
                        }
                        _srpLoginPack = null;
                        _timer?.Dispose();
                        _timer = null;
                    }
                    _disposed = true;
                }
            }
        }

        /// <summary>
        /// Receives each message type OnStsMessage does not know, plus the error messages
        /// HandleError builds for failed replies.
        /// </summary>
        public event NcStsMessageHandler UnhandledMessageOccur;

        public event EventHandler Disconnected;

        /// <summary>
        /// Raised from OnReceive on a socket error or a zero-byte read, and from SendData when a
        /// message cannot be sent.
        /// </summary>
        private void RaiseDisconnected()
        {
            Disconnected?.Invoke(this, null);
        }

        /// <summary>
        /// The single entry point for incoming messages. It is called once per parsed message from
        /// OnReceive, and also directly with synthesized error messages from SendData, Connect and
        /// ConnectWithToken, so each handler must cope with a non-OK status.
        /// </summary>
        private void OnStsMessage(StsMessage stsMessage)
        {
            switch (stsMessage.MessageType)
            {
                case StsMessageType.RequestAuthLoginTokenStart:
                    OnAuthLoginTokenStart(stsMessage);
                    break;

                case StsMessageType.RequestAuthTokenKeyData:
                    OnAuthTokenKeyData(stsMessage);
                    break;

                case StsMessageType.RequestAuthLoginStart:
                    OnAuthLoginStart(stsMessage);
                    break;

                case StsMessageType.RequestAuthKeyData:
                    OnAuthKeyData(stsMessage);
                    break;

                case StsMessageType.RequestAuthLoginFinish:
                    OnAuthLoginFinish(stsMessage);
                    break;

                case StsMessageType.RequestAuthRequestToken:
                    OnAuthRequestToken(stsMessage);
                    break;

                case StsMessageType.NotificationPresenceUserLogout:
                    OnPresenceUserLogout(stsMessage);
                    break;

                // A Ping reply needs no handler; resetting the counter is what keeps the timer
                // from asking for reconnection.
                case StsMessageType.Ping:
                    _unreceivedPingReplyCount = 0;
                    break;

                case StsMessageType.RequestIpAuthzSendAuthCode:
                    OnIpAuthzSendIpAuthCode(stsMessage);
                    break;

                case StsMessageType.RequestAuthVerifySecondaryAuth:
                    OnAuthVerifySecondaryAuth(stsMessage);
                    break;

                case StsMessageType.RequestIpAuthzAddIp:
                    OnIpAuthzAddIp(stsMessage);
                    break;

                case StsMessageType.RequestPushToken:
                    OnRequestPushToken(stsMessage);
                    break;

                case StsMessageType.RefreshUpdateKey:
                    OnRefreshDeviceToken(stsMessage);
                    break;

                case StsMessageType.NotificationPushMessage:
                    OnPushMessage(stsMessage);
                    break;

                // Replies to the LogoutMyClient request sent by Disconnect are dropped here. They
                // never reach UnhandledMessageOccur.
                case StsMessageType.RequestAuthLogoutMyClient:
                    break;

                // Any other type, including replies to ExternalSendData requests of other types,
                // is handed to UnhandledMessageOccur subscribers.
                default:
                    OnUnhandledMessageOccur(stsMessage);
                    break;
            }
        }

        /// <summary>
        /// PushMessage 수신시
        /// </summary>
        /// <param name="reply"></param>
        private void OnPushMessage(StsMessage reply)
        {
            // Accepted when the status is OK or its numeric value is 0.
            if (reply.StatusCode == StsStatusCode.OK || Convert.ToInt32(reply.StatusCode) == 0)
            {
                OnLogging(new LogEventArgs($"[CliGate] PushMessage Received {reply.Body}"));
                // The body is HTML-decoded before it is parsed. The inner Message text is then
                // read as JSON, and only its Content reaches PushMessageReceived subscribers. A
                // parse exception goes up to the per-message catch in OnReceive.
                using (var replyMessage = ReplyMessage.Parse<MapPushMessage>(WebUtility.HtmlDecode(reply.Body), reply.StatusCode))
                {
                    var tmpInfo = JsonConvert.DeserializeObject<MapPushMessageInfo>(
                        (replyMessage.Body as MapPushMessage).Message);
                    OnPushMessageReceived(new MapPushMessageEventArgs(tmpInfo.Content));
                }
            }
            else
            {
                HandleError(reply, "OnPushMessage", StsMessageType.Error);

                // Completes a waiting task only if the message's transaction id is still in
                // _requestedQueue; otherwise nothing is completed.
                SetTaskResult<StsErrorMessage>(reply);
            }
        }

        /// <summary>
        /// Reply to GetPushTokenAsync. Both branches complete the caller's task, with either a
        /// PushTokenResult or an StsErrorMessage body.
        /// </summary>
        private void OnRequestPushToken(StsMessage reply)
        {
            if (reply.StatusCode == StsStatusCode.OK)
            {
                SetTaskResult<PushTokenResult>(reply);
            }
            else
            {
                HandleError(reply, "RequestPushToken", StsMessageType.Error);

                SetTaskResult<StsErrorMessage>(reply);
            }
        }

        /// <summary>
        /// Reply to RefreshUpdateKeyAsync, handled the same way as the push token reply.
        /// </summary>
        private void OnRefreshDeviceToken(StsMessage reply)
        {
            if (reply.StatusCode == StsStatusCode.OK)
            {
                SetTaskResult<RefreshUpdateKeyResult>(reply);
            }
            else
            {
                HandleError(reply, "RefreshDeviceToken", StsMessageType.Error);

                SetTaskResult<StsErrorMessage>(reply);
            }
        }

        /// <summary>
        /// Finds the pending context by transaction id and completes its task with the body parsed
        /// as T. If the reply has no transaction id, TransactionId.Value throws, and OnReceive's
        /// per-message catch handles it.
        /// </summary>
        private void SetTaskResult<T>(StsMessage reply)
        {
            var transactionId = reply.TransactionId.Value;
            if (_requestedQueue.ContainsKey(transactionId))
            {
                var requesstedContext = _requestedQueue[transactionId];
                if (requesstedContext.CompletionSource != null)
                    try
                    {
                        // If parsing fails, the awaiting caller still gets a result: an
                        // StsErrorMessage with StsStatusCode.Error that carries the raw body and
                        // the exception text.
                        var replyMsg = ReplyMessage.Parse<T>(reply.Body, reply.StatusCode);
                        // TrySetResult returns false without throwing when the task is already
                        // complete, so a late or duplicate reply is ignored.
                        requesstedContext.CompletionSource.TrySetResult(replyMsg);
                    }
                    catch (Exception ex)
                    {
                        var error = new ReplyMessage<StsErrorMessage>(
                            new StsErrorMessage
                            {
                                ErrorText = $"[CliGate] Body: {reply.Body}\r\n[CliGate] ErrorMessage: {ex.Message}"
                            },
                            StsStatusCode.Error);

                        requesstedContext.CompletionSource.TrySetResult(error);
                    }
            }
        }

        /// <summary>
        /// Logs the failure. When needSetLoginResult is true, it also turns the reply body into an
        /// ERROR LoginResult that callers can poll. It always finishes by raising
        /// UnhandledMessageOccur with an error message of finishType. Login steps pass true so a
        /// failed login shows up in LoginResult.
        /// </summary>
        private void HandleError(StsMessage reply, string messageName, StsMessageType finishType,
            bool needSetLoginResult = false)
        {
            OnLogging(new LogEventArgs("[CliGate] Error : Call " + messageName));

            if (needSetLoginResult)
                using (var error = ReplyCommonError.Load(reply.Body))
                {
                    LoginResult = new ValidateResult
                    {
                        ValidateResultStatus = ValidateResultStatus.ERROR,
                        ValidateMessageType = ValidateMessageType.Message,
                        ErrorResult = new ErrorResult
                        {
                            Error = error.ErrorCode,
                            Line = error.Line,
                            Module = error.Module,
                            Product = error.Server,
                            Text = error.ErrorText,
                            ErrorDetail = new ErrorResultDetail(error.ErrorDetail)
                        },
                        LoginResult = null
                    };

                    OnLogging(new LogEventArgs($"[CliGate][SetLoginResult] Error : {error?.ErrorCode}, Text : {error?.ErrorText}"));
                }


            // The original status code is carried over as an int, and the status description is
            // appended to the text.
            var errMsg = StsMessage.BuildForError(
                reply,
                (int)reply.StatusCode,
                "Error " + messageName + ": " + reply.StatusDescription,
                finishType);
            OnUnhandledMessageOccur(errMsg);
        }

        /// <summary>
        /// Called when [unhandled message occur].
        /// </summary>
        /// <param name="stsMessage">The STS message.</param>
        private void OnUnhandledMessageOccur(StsMessage stsMessage)
        {
            UnhandledMessageOccur?.Invoke(stsMessage);
        }

        /// <summary>
        /// Token login, second step. The server's random bytes and public key arrive as Base64 and
        /// are kept, because AuthTokenKeyData and later the RC4 key derivation need them.
        /// </summary>
        private void OnAuthLoginTokenStart(StsMessage reply)
        {
            if (reply.StatusCode == StsStatusCode.OK)
                using (var authLoginTokenStart = ReplyAuthLoginTokenStart.Load(reply.Body))
                {
                    _srpServerRandomkey = Convert.FromBase64String(authLoginTokenStart.ServerRand);
                    _srpServerPublicKey = Convert.FromBase64String(authLoginTokenStart.ServerPublicKey);
                    AuthTokenKeyData();
                }
            else
                HandleError(reply, "AuthLoginTokenStart", StsMessageType.RequestAuthLoginTokenStart, true);
        }

        /// <summary>
        /// Final login step for both login types. If the server asks for a secondary auth type,
        /// LoginResult reports ERROR with RequiredSecondaryAuth set and the method returns without
        /// authenticating. The caller then runs VerifySecondaryAuth and ResumeLoginFinish.
        /// </summary>
        private void OnAuthLoginFinish(StsMessage reply)
        {
            if (reply.StatusCode == StsStatusCode.OK)
            {
                using (var loginFinish = ReplyAuthLoginFinish.Load(reply.Body))
                {
                    if (loginFinish.AuthType != SecondaryAuthType.None)
                    {
                        LoginResult = new ValidateResult
                        {
                            RequiredSecondaryAuth = loginFinish.AuthType,
                            ValidateResultStatus = ValidateResultStatus.ERROR,
                            ValidateMessageType = ValidateMessageType.Message,
                            ErrorResult = new ErrorResult(),
                            LoginResult = null
                        };

                        // This early return leaves IsAuthenticated false, as Connect set it, so
                        // IsConnected stays false until a later LoginFinish succeeds.
                        return;
                    }

                    // ExpireAt is DateTime.MaxValue and several string fields are empty, because
                    // the reply carries none of them. UserCenter fills both UserCenter and
                    // LoginCenter.
                    LoginResult = new ValidateResult()
                    {
                        ValidateResultStatus = ValidateResultStatus.SUCCESS,
                        ValidateMessageType = ValidateMessageType.None,
                        ErrorResult = null,
                        LoginResult = new LoginResult()
                        {
                            LoginName = loginFinish.LoginName,
                            Session = loginFinish.Session,
                            SessionSecret = string.Empty,
                            ExpireAt = DateTime.MaxValue,
                            UserStatus = string.Empty,
                            LocationId = loginFinish.LocationId,
                            AccessMask = loginFinish.AccessMask,
                            UserId = loginFinish.GameAccountId,
                            UserCenter = loginFinish.UserCenter.ToString(),
                            LoginCenter = loginFinish.UserCenter.ToString(),
                            UserName = loginFinish.UserName,
                            PortalName = string.Empty,
                            ExternalAccount = loginFinish.ExternalAccount == null ? null : new ExternalAccount()
                            {
                                AuthProviderCode = loginFinish.ExternalAccount.AuthProviderCode,
                                ExternalAccountKey = loginFinish.ExternalAccount.ExternalAccountKey,
                                ExternalAccountName = loginFinish.ExternalAccount.ExternalAccountName,
                                ExternalAccountData = loginFinish.ExternalAccount.ExternalAccountData,
                                ExternalUserAppKey = loginFinish.ExternalAccount.ExternalUserAppKey,
                                CreateStatus = loginFinish.ExternalAccount.CreateStatus
                            },
                            Roles = loginFinish.Roles.ToArray()
                        }
                    };
                }

                // Reached only after a full success result is built. From here IsConnected lets
                // every message type through SendData.
                IsAuthenticated = true;
            }
            else
            {
                IsAuthenticated = false;
                HandleError(reply, "AuthLoginFinish", StsMessageType.RequestAuthLoginFinish, true);
            }
        }

        /// <summary>
        /// Login 시 SMS 인증해야 하는 경우,
        /// SMS 인증을 완료한 후 
        /// 다시 LoginFinish를 수행한다.
        /// </summary>
        public void ResumeLoginFinish()
        {
            var bodyStr = StsMessageBodyFactory.ForAuthLoginFinish();

            var connectMsg = StsMessage.Build("Auth", "LoginFinish", StsTransactionId, bodyStr,
                StsMessageType.RequestAuthLoginFinish);

            this.SendData(connectMsg);
        }

        /// <summary>
        /// SRP login, third step. It takes the server's key data B, then builds a random key, a
        /// session key and a client key with StsMsgEncrypt. The client key is sent in AuthKeyData
        /// under a new GUID string as the session. Each result code is written to the log.
        /// </summary>
        private void OnAuthLoginStart(StsMessage reply)
        {
            if (reply.StatusCode == StsStatusCode.OK)
                using (var loginStart = ReplyAuthLoginStart.Load(reply.Body))
                {
                    _srpLoginPack.KeyDatasB = Convert.FromBase64String(loginStart.KeyData);

                    var iRet = StsMsgEncrypt.CreateRandomKey(_srpLoginPack.RandomKey, (uint)_srpLoginPack.RandomKey.Length);
                    OnLogging(new LogEventArgs($"[CliGate] CreateRandomKey result: {iRet}"));

                    // The login name is lower-cased and NUL-terminated as ASCII. For example,
                    // "User" becomes the 5 bytes "user\0". ASCII encoding turns any non-ASCII
                    // character into '?'.
                    var bytLowerLoginName = Encoding.ASCII.GetBytes(_srpLoginPack.LowerLoginName + Convert.ToChar("\0"));

                    iRet = StsMsgEncrypt.CreateSessionKey(_srpLoginPack.SessionKey, bytLowerLoginName,
                        _srpLoginPack.PasswordHash, _srpLoginPack.RandomKey, (uint)_srpLoginPack.RandomKey.Length,
                        _srpLoginPack.KeyDatasB, (uint)_srpLoginPack.KeyDatasB.Length);
                    OnLogging(new LogEventArgs($"[CliGate] CreateSessionKey result: {iRet}"));

                    var bytClientKey = new byte[1024];
                    // A one-element array serves as the output slot for the client key length that
                    // the native routine writes.
                    var pusClientKeyLen = new uint[1];

                    iRet = StsMsgEncrypt.CreateClientKey(bytClientKey, pusClientKeyLen, bytLowerLoginName,
                        _srpLoginPack.PasswordHash, _srpLoginPack.RandomKey, (uint)_srpLoginPack.RandomKey.Length,
                        _srpLoginPack.KeyDatasB, (uint)_srpLoginPack.KeyDatasB.Length, _srpLoginPack.SessionKey);
                    OnLogging(new LogEventArgs($"[CliGate] CreateClientKey result: {iRet}"));

                    // Only the written length is kept. For example, a length of 256 copies the
                    // first 256 bytes of the 1024-byte buffer.
                    var clientKeyLen = pusClientKeyLen[0];
                    _srpLoginPack.ClientKey = new byte[clientKeyLen];
                    Array.Copy(bytClientKey, 0, _srpLoginPack.ClientKey, 0, clientKeyLen);
                    var strClientKey = Convert.ToBase64String(_srpLoginPack.ClientKey);

                    AuthKeyData(Guid.NewGuid().ToString(), strClientKey);
                }
            else
                HandleError(reply, "AuthLoginStart", StsMessageType.RequestAuthLoginStart, true);
        }

        /// <summary>
        /// SRP login, fourth step. VerifyServerKeyData checks the server key against the client,
        /// session and random keys, and a result of 0 counts as verified. On success, the session
        /// key seeds both RC4 directions and LoginFinish follows.
        /// </summary>
        private void OnAuthKeyData(StsMessage reply)
        {
            if (reply.StatusCode == StsStatusCode.OK)
                using (var keyData = ReplyAuthKeyData.Load(reply.Body))
                {
                    _srpLoginPack.ServerKey = Convert.FromBase64String(keyData.KeyData);

                    var iRet = StsMsgEncrypt.VerifyServerKeyData(_srpLoginPack.ServerKey,
                        (uint)_srpLoginPack.ServerKey.Length, _srpLoginPack.ClientKey,
                        (uint)_srpLoginPack.ClientKey.Length, _srpLoginPack.SessionKey,
                        (uint)_srpLoginPack.SessionKey.Length, _srpLoginPack.RandomKey, (uint)_srpLoginPack.RandomKey.Length);

                    if (iRet == 0)
                    {
                        // Two separate copies are made, so the send and receive key fields never
                        // share one array.
                        _srpClientEncryptKey = new byte[_srpLoginPack.SessionKey.Length];
                        Array.Copy(_srpLoginPack.SessionKey, _srpClientEncryptKey,
                            _srpLoginPack.SessionKey.Length);
                        _srpServerEncryptKey = new byte[_srpLoginPack.SessionKey.Length];
                        Array.Copy(_srpLoginPack.SessionKey, _srpServerEncryptKey,
                            _srpLoginPack.SessionKey.Length);

                        AuthLoginFinish();
                    }
                    else
                    {
                        // Verification failed even though the reply status was OK, so the body is
                        // not an error body. LoginResult is built here, and HandleError is called
                        // without needSetLoginResult.
                        LoginResult = new ValidateResult
                        {
                            ValidateResultStatus = ValidateResultStatus.ERROR,
                            ValidateMessageType = ValidateMessageType.Message,
                            ErrorResult = new ErrorResult(),
                            LoginResult = null
                        };
                        HandleError(reply, "AuthKeyData", StsMessageType.RequestAuthKeyData);
                    }
                }
            else
                HandleError(reply, "AuthKeyData", StsMessageType.RequestAuthKeyData, true);
        }

        /// <summary>
        /// The status is not checked; the kick reason from the body is always passed to Kicked
        /// subscribers.
        /// </summary>
        private void OnPresenceUserLogout(StsMessage reply)
        {
            using (var logoutReply = ReplyPresenceUserLogout.Load(reply.Body))
            {
                RaiseKicked(logoutReply.KickReason);
            }
        }


        /// <summary>
        /// The outcome is stored in SendIpAuthCodeResult for callers to poll. On failure,
        /// HandleError also raises UnhandledMessageOccur.
        /// </summary>
        private void OnIpAuthzSendIpAuthCode(StsMessage reply)
        {
            if (reply.StatusCode == StsStatusCode.OK)
                using (var sendIpAuthCode = ReplyCommon.Load(reply.Body))
                {
                    SendIpAuthCodeResult = new SendIpAuthCodeResult(NPCliGateResultStatus.OK)
                    {
                        Reply = sendIpAuthCode
                    };
                }
            else
                using (var sendIpAuthCode = ReplyCommonError.Load(reply.Body))
                {
                    SendIpAuthCodeResult = new SendIpAuthCodeResult(NPCliGateResultStatus.Error)
                    {
                        Error = sendIpAuthCode
                    };
                    HandleError(reply, "AuthzSendIpAuthCode", StsMessageType.RequestIpAuthzSendAuthCode);
                }
        }

        /// <summary>
        /// Stores the outcome of VerifySecondaryAuth. After an OK result, the caller is expected to
        /// call ResumeLoginFinish.
        /// </summary>
        private void OnAuthVerifySecondaryAuth(StsMessage reply)
        {
            if (reply.StatusCode == StsStatusCode.OK)
                using (var sendIpAuthCode = ReplyCommon.Load(reply.Body))
                {
                    VerifySecondaryAuthResult = new VerifySecondaryAuthResult(NPCliGateResultStatus.OK)
                    {
                        Reply = sendIpAuthCode
                    };
                }
            else
                using (var sendIpAuthCode = ReplyCommonError.Load(reply.Body))
                {
                    VerifySecondaryAuthResult = new VerifySecondaryAuthResult(NPCliGateResultStatus.Error)
                    {
                        Error = sendIpAuthCode
                    };
                    HandleError(reply, "AuthVerifySecondaryAuth", StsMessageType.RequestAuthVerifySecondaryAuth);
                }
        }

        private void OnIpAuthzAddIp(StsMessage reply)
        {
            if (reply.StatusCode == StsStatusCode.OK)
                using (var commonReply = ReplyCommon.Load(reply.Body))
                {
                    AddIpResult = new AddIpResult(NPCliGateResultStatus.OK)
                    {
                        Reply = commonReply
                    };
                }
            else
                using (var errorReply = ReplyCommonError.Load(reply.Body))
                {
                    AddIpResult = new AddIpResult(NPCliGateResultStatus.Error)
                    {
                        Error = errorReply
                    };
                    HandleError(reply, "IpAuthzAddIp", StsMessageType.RequestIpAuthzAddIp);
                }
        }

        /// <summary>
        /// Keeps the issued token until PopToken takes it.
        /// </summary>
        private void OnAuthRequestToken(StsMessage reply)
        {
            OnLogging(new LogEventArgs(LogLevel.Info, "[CliGate] OnAuthRequestToken"));
            if (reply.StatusCode == StsStatusCode.OK)
                using (var replyAuthRequestToken = ReplyAuthRequestToken.Load(reply.Body))
                {
                    _requestedAuthnToken = replyAuthRequestToken.AuthnToken;
                }
            else
                HandleError(reply, "AuthRequestToken", StsMessageType.Error);
        }

        /// <summary>
        /// Token login, third step. An OK reply only means the premaster secret was accepted, so
        /// LoginFinish follows at once. Nothing is read from the body.
        /// </summary>
        private void OnAuthTokenKeyData(StsMessage reply)
        {
            if (reply.StatusCode == StsStatusCode.OK)
                AuthLoginFinish();
            else
                HandleError(reply, "AuthTokenKeyData", StsMessageType.RequestAuthTokenKeyData, true);
        }

        /// <summary>
        /// Serializes a message and sends it while holding both locks. When the socket is null, the
        /// message is dropped and only logged. When it cannot be sent, Disconnected is raised and
        /// an error copy of the message is run through OnStsMessage, so that message type's handler
        /// sees the failure. Holding _recvLock here means a reply cannot be processed before its
        /// _requestedQueue entry is added.
        /// </summary>
        private void SendData(StsMessage sendMessage, TaskCompletionSource<ReplyMessage> tcs = null)
        {
            lock (_recvLock)
            lock (_sendLock)
            {
                if (_clientSocket == null)
                {
                    OnLogging(new LogEventArgs(LogLevel.Info, "[CliGate] _clientSocket is null"));
                    return;
                }

                OnLogging(new LogEventArgs(
                    $"[CliGate][Request] [{DateTime.Now}] : \n{sendMessage.Headers}"));

                // Message types whose numeric value is at most 106 may be sent once the socket is
                // connected, before IsAuthenticated is true. Every other type needs a finished
                // login.
                var connectedOrIsConnected = ((int)sendMessage.MessageType <= 106);

                if (IsConnected || (IsSocketConnected && connectedOrIsConnected))
                {
                    var data = Encoding.UTF8.GetBytes(sendMessage.ToSerialize());
                    //데이터를 보내기 전에 Ping등 Sts로직의 경우에는 암호화 로직을 사용하지 않음.
                    if (MessageRC4EncrytionEnabled)
                        data = _sendRc4.Encrypt(data);
                    using (var e = new SocketAsyncEventArgs())
                    {
                        e.Completed -= _sendCompletedHandler;
                        e.SetBuffer(data, 0, data.Length);

                        var latencyId = _latencyLogHandler.MeasureStart(sendMessage.Headers);
                        // The lambda captures this call's latencyId, so completing the send stops
                        // the measurement started just above.
                        _sendCompletedHandler = (s, args) => { OnSendCompleted(latencyId, sendMessage.Headers); };
                        e.Completed += _sendCompletedHandler;

                        e.Completed -= OnSendCompleted;
                        // This second handler is the one that starts the login chain after the Sts
                        // Connect send; see OnSendCompleted.
                        e.Completed += OnSendCompleted;
                        // SendAsync returns false when it completed at once, and in that case
                        // Completed is not raised. Both handlers are therefore called directly.
                        if (!_clientSocket.SendAsync(e))
                        {
                            _sendCompletedHandler(_clientSocket, e);
                            OnSendCompleted(_clientSocket, e);
                        }

                        // Messages without a transaction id, such as Sts Connect, are not tracked.
                        // A reply to them reaches its handler but completes no task.
                        if (sendMessage.TransactionId.HasValue)
                            _requestedQueue.Add(sendMessage.TransactionId.Value, new StsMessageContext(sendMessage.MessageType, tcs));
                    }
                }
                else
                {
                    OnLogging(new LogEventArgs(LogLevel.Info, "[CliGate][SendData] Not connected"));
                    var errMsg = StsMessage.BuildForError(
                        sendMessage,
                        -1,
                        "CliGate is not connected.",
                        sendMessage.MessageType);
                    // Disconnected is raised before the error reaches the handler, so subscribers
                    // see the disconnect first.
                    RaiseDisconnected();
                    OnStsMessage(errMsg);
                }
            }
        }

        private void OnConnected(string latencyId, string message = null)
        {
            _latencyLogHandler.MeasureStop(latencyId, message);
        }

        private void OnSendCompleted(string latencyId, string message = null)
        {
            _latencyLogHandler.MeasureStop(latencyId, message);
        }

        /// <summary>
        /// Runs after every successful send but acts only while _srpState is Connect, which is true
        /// just after AuthConnect. Both login start methods change _srpState at once, so later
        /// sends do nothing here. With LoginType None nothing starts.
        /// </summary>
        private void OnSendCompleted(object sender, SocketAsyncEventArgs e)
        {
            if (e.SocketError == SocketError.Success && _srpState == SrpState.Connect)
                switch (LoginType)
                {
                    case CliGateLoginType.Srp:
                        AuthLoginStart();
                        break;
                    case CliGateLoginType.Token:
                        AuthLoginTokenStart();
                        break;
                }
        }

        /// <summary>
        /// SRP login entry point. It clears LoginResult and sets LoginType, even when it then
        /// reports that the socket is already connected. The credentials are stored for
        /// AuthLoginStart. The login result arrives later in LoginResult, not as a return value.
        /// </summary>
        public void Connect(string appId, int programId, string providerCode, string id, string password)
        {
            OnLogging(new LogEventArgs("[CliGate] Called Connect"));
            LoginResult = null;
            LoginType = CliGateLoginType.Srp;
            if (!IsSocketConnected)
            {
                IsAuthenticated = false;
                _appId = appId;
                _programId = programId;
                AuthProviderCode = providerCode;
                _clue1 = id;
                _clue2 = password;
                password = GarbagePassword;

                using (var e = new SocketAsyncEventArgs())
                {
                    // The first resolved address is used. A DNS failure throws from here, before
                    // the try block, so it reaches the caller instead of becoming a LoginResult.
                    var endPoint = new IPEndPoint(Dns.GetHostAddresses(_serverHost)[0], _serverPort);
                    var latencyId = _latencyLogHandler.MeasureStart();
                    e.RemoteEndPoint = endPoint;
                    // Two handlers are attached: one stops the latency measurement, and one runs
                    // the connected logic.
                    e.Completed += (_, __) => { OnConnected(latencyId, "Connected"); };
                    e.Completed += OnConnected;
                    _clientSocket = new Socket(endPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                    OnLogging(new LogEventArgs("[CliGate][Connect] Try socket connection."));

                    try
                    {
                        // A synchronous completion does not raise Completed, so both steps are run
                        // by hand.
                        if (!_clientSocket.ConnectAsync(e))
                        {
                            OnConnected(latencyId, "Connected");
                            OnConnected(_clientSocket, e);
                        }
                    }
                    catch (Exception ex)
                    {
                        var error = "[CliGate][Connect] Socket connection failed.";
                        OnLogging(new LogEventArgs(LogLevel.Error, error, ex));
                        _latencyLogHandler.MeasureStop(latencyId, $"{error} / exception: {ex}");
                        // A connect exception becomes an ERROR LoginResult with error -105; no
                        // event is raised.
                        LoginResult = new ValidateResult
                        {
                            ValidateResultStatus = ValidateResultStatus.ERROR,
                            ValidateMessageType = ValidateMessageType.Message,
                            ErrorResult = new ErrorResult
                            {
                                Error = -105
                            },
                            LoginResult = null
                        };
                    }
                }
            }
            else
            {
                // Already connected: an error built as an Sts Connect message with code 102004 and
                // finish type RequestAuthLoginFinish goes through OnStsMessage.
                var bodyStr = StsMessageBodyFactory.ForAuthLoginFinish();

                var errMsg = StsMessage.BuildForError(
                    StsMessage.Build("Sts", "Connect", null, bodyStr, null),
                    102004,
                    "CliGate already connected",
                    StsMessageType.RequestAuthLoginFinish);
                OnStsMessage(errMsg);
            }
        }

        /// <summary>
        /// Token login entry point. It follows the same steps as Connect, but keeps the token in
        /// _clue1 and leaves _clue2 unchanged.
        /// </summary>
        public void ConnectWithToken(string appId, int programId, string providerCode, string token)
        {
            OnLogging(new LogEventArgs("[CliGate] Called ConnectWithToken"));
            LoginResult = null;
            LoginType = CliGateLoginType.Token;
            if (!IsSocketConnected)
            {
                IsAuthenticated = false;
                _appId = appId;
                _programId = programId;
                AuthProviderCode = providerCode;
                _clue1 = token;

                using (var e = new SocketAsyncEventArgs())
                {
                    var endPoint = new IPEndPoint(Dns.GetHostAddresses(_serverHost)[0], _serverPort);
                    var latencyId = _latencyLogHandler.MeasureStart();
                    e.RemoteEndPoint = endPoint;
                    e.Completed += (_, __) => { OnConnected(latencyId, "Connected"); };
                    e.Completed += OnConnected;
                    _clientSocket = new Socket(endPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                    OnLogging(new LogEventArgs("[CliGate][ConnectWithToken] Try socket connection."));

                    try
                    {
                        if (!_clientSocket.ConnectAsync(e))
                        {
                            OnConnected(latencyId, "Connected");
                            OnConnected(_clientSocket, e);
                        }
                    }
                    catch (Exception ex)
                    {
                        var error = "[CliGate][ConnectWithToken] Socket connection failed.";
                        OnLogging(new LogEventArgs(LogLevel.Error, error, ex));
                        _latencyLogHandler.MeasureStop(latencyId, $"{error} / exception: {ex}");
                        LoginResult = new ValidateResult
                        {
                            ValidateResultStatus = ValidateResultStatus.ERROR,
                            ValidateMessageType = ValidateMessageType.Message,
                            ErrorResult = new ErrorResult
                            {
                                Error = -105
                            },
                            LoginResult = null
                        };
                    }
                }
            }
            else
            {
                var bodyStr = StsMessageBodyFactory.ForAuthLoginFinish();

                var errMsg = StsMessage.BuildForError(
                    StsMessage.Build("Sts", "Connect", null, bodyStr, null),
                    102004,
                    "Channel Already Connected",
                    StsMessageType.RequestAuthLoginFinish);
                OnStsMessage(errMsg);
            }
        }

        /// <summary>
        /// Sends LogoutMyClient only when the socket is connected, and does not close the socket.
        /// Only Dispose closes it, and OnStsMessage ignores the reply.
        /// </summary>
        public void Disconnect()
        {
            if (!IsSocketConnected)
                return;

            var logoutCmd = StsMessageBodyFactory.ForAuthLogoutMyClient();

            var logoutMsg =
                StsMessage.Build("Auth", "LogoutMyClient", StsTransactionId, logoutCmd,
                    StsMessageType.RequestAuthLogoutMyClient);

            SendData(logoutMsg);
        }

        /// <summary>
        /// After a successful connect it arms the ping timer, sends Sts Connect, and then posts the
        /// first receive into a 4096-byte buffer. On failure it only logs, so LoginResult stays
        /// null.
        /// </summary>
        private void OnConnected(object sender, SocketAsyncEventArgs e)
        {
            if (e.SocketError == SocketError.Success)
            {
                OnLogging(new LogEventArgs("[CliGate] Succeed CliGate Socket OnConnected"));
                if (_timer == null)
                {
                    // Ticks every 60 seconds. Without Ping replies, the first two ticks (60 s, 120
                    // s) each send a ping and raise the count to 1 and 2. The third tick (180 s)
                    // reaches 3, stops the timer and raises NeedReconnection. The timer stops by
                    // itself once the socket is no longer connected.
                    _timer = new System.Timers.Timer(60000);
                    _timer.Elapsed += (o, args) =>
                    {
                        if (!IsSocketConnected)
                            _timer.Stop();
                        else if (++_unreceivedPingReplyCount >= 3)
                        {
                            _timer.Stop();
                            OnLogging(new LogEventArgs("[CliGate] Need reconnection"));
                            OnNeedReconnection();
                        }
                        else
                            SendPing();
                    };
                    _timer.Start();
                }
                else
                {
                    // On a reconnect with the same instance, the existing timer is restarted
                    // rather than a second one being created.
                    _timer.Stop();
                    _timer.Start();
                }

                // Sts Connect goes out before the receive loop is posted. Its send completion
                // triggers the login start in OnSendCompleted.
                AuthConnect();
                var recvArgs = new SocketAsyncEventArgs();
                recvArgs.SetBuffer(new byte[4096], 0, 4096);
                recvArgs.Completed += OnReceive;
                if (!_clientSocket.ReceiveAsync(recvArgs))
                    OnReceive(_clientSocket, recvArgs);
            }
            else
            {
                OnLogging(new LogEventArgs("[CliGate] Failed CliGate Socket OnConnected: " + e.SocketError));
            }
        }

        /// <summary>
        /// The receive loop. Each completed read is decoded, passed to the dispatcher, handled
        /// message by message, and then a new read is posted with the same event args. A socket
        /// error or a zero-byte read raises Disconnected and ends the loop without a new read.
        /// </summary>
        private void OnReceive(object sender, SocketAsyncEventArgs e)
        {
            try
            {
                lock (_recvLock)
                {
                    // Dispose has nulled the socket, so the loop ends quietly.
                    if (null == _clientSocket)
                        return;
                    if (e.SocketError != SocketError.Success || e.BytesTransferred == 0)
                    {
                        RaiseDisconnected();
                        return;
                    }
                    if (e.BytesTransferred > 0)
                    {
                        string result;
                        //데이터를 받고난 후 Ping등 Sts로직의 경우에는 복호화 로직을 사용하지 않음.
                        if (MessageRC4EncrytionEnabled)
                        {
                            var encryptedBytes = new byte[e.BytesTransferred];
                            Array.Copy(e.Buffer, encryptedBytes, e.BytesTransferred);
                            var decryptedBytes = _recvRc4.Decrypt(encryptedBytes);
                            result = Encoding.UTF8.GetString(decryptedBytes);
                        }
                        else
                        {
                            result = Encoding.UTF8.GetString(e.Buffer, 0, e.BytesTransferred);
                        }

                        // Error-looking responses are only logged here; they are still dispatched
                        // below.
                        if (result.StartsWith("<Error", StringComparison.Ordinal))
                        {
                            OnLogging(new LogEventArgs(
                                $"[CliGate][Response] [{DateTime.Now}] : \n{result}"));
                        }

                        // When the header contains this marker, the whole chunk is turned into an
                        // ERROR LoginResult with error 3721 and no handler runs for it.
                        if (StsMessage.GetHeader(result).Contains("ErrNotAllowedIp"))
                        {
                            LoginResult = new ValidateResult
                            {
                                ValidateMessageType = ValidateMessageType.Message,
                                ValidateResultStatus = ValidateResultStatus.ERROR,
                                ErrorResult = new ErrorResult
                                {
                                    Error = 3721
                                }
                            };
                        }
                        else
                        {

                        _messageDispatcher.ProcessMessage(result, _requestedQueue, out _messageQueue);


                        foreach (var msg in _messageQueue)
                        {
                            try
                            {
                                OnStsMessage((StsMessage)msg);
                            }
                            catch (Exception ex)
                            {
                                // A message that fails in its handler must not stop the next receive below.
                                OnLogging(new LogEventArgs(LogLevel.Error, ex));
                            }

                            string reqMsgInfo = null;

                            // The pending entry is removed only after its handler has run, because
                            // SetTaskResult needs it during the handler.
                            if (msg.TransactionId.HasValue && _requestedQueue.ContainsKey(msg.TransactionId.Value))
                            {
                                var rid = msg.TransactionId.Value;
                                reqMsgInfo = _requestedQueue[rid]?.ToString() + " " + msg.Headers;
                                _requestedQueue.Remove(rid);
                            }
                            else
                            {
                                reqMsgInfo = msg.Headers;
                            }

                            // The log line starts with the pending context's text when there is
                            // one, so ping traffic is logged at Debug level.
                            if (reqMsgInfo?.StartsWith("Ping", StringComparison.Ordinal) == true)
                            {
                                OnLogging(new LogEventArgs(LogLevel.Debug,
                                    $"[CliGate][Ping][Response] [{DateTime.Now}] : {reqMsgInfo}\n" + ((StsMessage)msg).Body));
                            }
                        }
                        }
                    }

                    // A fresh buffer is used for each read, so the bytes just handled are not
                    // overwritten.
                    e.SetBuffer(new byte[4096], 0, 4096);
                    var res = _clientSocket.ReceiveAsync(e);
                    // A false result means the read already completed and Completed will not fire.
                    // The handler is queued with Task.Run instead of called recursively. It blocks
                    // on _recvLock until this call returns.
                    if(res == false)
                    {
                        OnLogging(new LogEventArgs($"[CliGate] ReceiveAsync result: {res}"));
                        Task.Run(() => OnReceive(sender, e));
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception outside the per-message catch lands here after the new read would
                // have been posted or before it, depending on where it was thrown. In the second
                // case no further receive is posted.
                OnLogging(new LogEventArgs(LogLevel.Error, ex));
            }
        }

        /// <summary>
        /// First message after the socket connects. It has no transaction id and no message type,
        /// so it is never tracked in _requestedQueue. The fixed numbers are sent as they stand,
        /// together with the client IP and program id.
        /// </summary>
        private void AuthConnect()
        {
            _srpState = SrpState.Connect;

            var bodyStr = StsMessageBodyFactory.ForStsConnect(400, 28848, 1000, 1,
                NetworkHelper.GetClientIp(), _programId, 1001);

            var connectMsg = StsMessage.Build("Sts", "Connect", null, bodyStr, null);
            SendData(connectMsg);
        }

        /// <summary>
        /// Token login, first step. The 32 random client bytes are kept, because AuthLoginFinish
        /// needs them to derive the token RC4 keys.
        /// </summary>
        private void AuthLoginTokenStart()
        {
            _srpState = SrpState.LoginStart;

            _srpClientRandomKey = Utils.GenerateRandomBytes(32);
            var bodyStr = StsMessageBodyFactory.ForAuthLoginTokenStart(_srpClientRandomKey);

            var connectMsg = StsMessage.Build("Auth", "LoginTokenStart", StsTransactionId, bodyStr,
                StsMessageType.RequestAuthLoginTokenStart);

            SendData(connectMsg);
        }

        /// <summary>
        /// SRP login, first step. A new SrpLoginPack replaces any earlier one. An empty _clue1
        /// throws before anything is sent.
        /// </summary>
        private void AuthLoginStart()
        {
            _srpLoginPack = new SrpLoginPack();
            _srpState = SrpState.LoginStart;

            if (string.IsNullOrEmpty(_clue1))
                throw new NullReferenceException();

            _srpLoginPack.LowerLoginName = _clue1.ToLower();
            var bytLowerLoginName = Encoding.ASCII.GetBytes(_srpLoginPack.LowerLoginName + Convert.ToChar("\0"));
            var bytPassword = Encoding.ASCII.GetBytes(_clue2 + Convert.ToChar("\0"));
            try
            {
                OnLogging(new LogEventArgs("Call StsMsgEncryptHelper"));
                // A hashing exception is only logged; LoginStart is still sent, with whatever
                // PasswordHash then holds.
                StsMsgEncrypt.GetPasswordHash(bytLowerLoginName, bytPassword, _srpLoginPack.PasswordHash);
            }
            catch (Exception ex)
            {
                OnLogging(new LogEventArgs(LogLevel.Error, ex));
            }

            // The password text and its bytes are cleared after hashing, whether or not hashing
            // succeeded. A new SRP login therefore needs a new Connect call with the password.
            _clue2 = string.Empty;
            Array.Clear(bytPassword, 0, bytPassword.Length);

            var bodyStr = StsMessageBodyFactory.ForAuthLoginStart(_srpLoginPack.LowerLoginName);

            var connectMsg = StsMessage.Build("Auth", "LoginStart", StsTransactionId, bodyStr,
                StsMessageType.RequestAuthLoginStart, null);

            SendData(connectMsg);
        }

        /// <summary>
        /// Sends the Base64 client key under the given session string, which OnAuthLoginStart
        /// creates as a new GUID.
        /// </summary>
        private void AuthKeyData(string session, string keyData)
        {
            _srpState = SrpState.KeyData;

            var bodyStr = StsMessageBodyFactory.ForAuthKeyData(session, keyData);

            var keyDataMsg = StsMessage.Build("Auth", "KeyData", StsTransactionId, bodyStr,
                StsMessageType.RequestAuthKeyData);

            SendData(keyDataMsg);
        }

        /// <summary>
        /// Token login, second request. It builds a 48-byte random premaster secret with its first
        /// two bytes set to 3. The secret is kept for key derivation and sent with the server
        /// public key, token, provider code and app id.
        /// </summary>
        private void AuthTokenKeyData()
        {
            _srpState = SrpState.TokenKeyData;

            var premasterSecret = Utils.GenerateRandomBytes(48);
            premasterSecret[0] = (byte)3;
            premasterSecret[1] = (byte)3;
            _srpPremasterSecret = premasterSecret;
            var bodyStr = StsMessageBodyFactory.ForAuthTokenKeyData(_srpPremasterSecret, _srpServerPublicKey,
                _clue1, AuthProviderCode, _appId);

            var keyDataMsg =
                StsMessage.Build("Auth", "TokenKeyData", StsTransactionId, bodyStr,
                    StsMessageType.RequestAuthTokenKeyData);

            SendData(keyDataMsg);
        }

        /// <summary>
        /// Creates both RC4 objects before LoginFinish is sent. The request is therefore encrypted,
        /// and its reply is decrypted by _recvRc4. For SRP both keys come from the session key. For
        /// token login they are derived from the two random values and the premaster secret.
        /// LoginType None throws.
        /// </summary>
        private void AuthLoginFinish()
        {
            _srpState = SrpState.LoginFinish;

            switch (LoginType)
            {
                case CliGateLoginType.Srp:
                    _sendRc4 = new RC4(_srpClientEncryptKey);
                    _recvRc4 = new RC4(_srpServerEncryptKey);
                    break;
                case CliGateLoginType.Token:
                    byte[] bytServerEncryptKey;
                    byte[] bytClientEncryptKey;
                    Utils.CreateRC4EncryptKey(_srpServerRandomkey, _srpClientRandomKey, _srpPremasterSecret,
                        out bytServerEncryptKey, out bytClientEncryptKey);
                    _srpClientEncryptKey = bytClientEncryptKey;
                    _srpServerEncryptKey = bytServerEncryptKey;
                    _sendRc4 = new RC4(_srpClientEncryptKey);
                    _recvRc4 = new RC4(_srpServerEncryptKey);
                    break;
                default:
                    throw new NotImplementedException();
            }

            var bodyStr = StsMessageBodyFactory.ForAuthLoginFinish();

            var connectMsg = StsMessage.Build("Auth", "LoginFinish", StsTransactionId, bodyStr,
                StsMessageType.RequestAuthLoginFinish);

            SendData(connectMsg);
        }

        /// <summary>
        /// Called by the timer. It gets a transaction id, so it is tracked in _requestedQueue, and
        /// its reply resets the missed-ping counter.
        /// </summary>
        public void SendPing()
        {
            var keepAliveMsg = StsMessage.Build("Sts", "Ping", StsTransactionId, string.Empty, StsMessageType.Ping);

            SendData(keepAliveMsg);
        }

        /// <summary>
        /// Sends any protocol and command without a completion source. The reply surfaces only
        /// through OnStsMessage, which means UnhandledMessageOccur for types it does not handle.
        /// </summary>
        public void ExternalSendData(string protocol, string command, string msgBody, StsMessageType messageType)
        {
            var connectMsg = StsMessage.Build(protocol, command, StsTransactionId, msgBody, messageType);
            SendData(connectMsg);
        }

        /// <summary>
        /// The issued token is stored by OnAuthRequestToken and read later with PopToken.
        /// </summary>
        public void AuthRequestToken(string appId)
        {
            var bodyStr = StsMessageBodyFactory.ForAuthRequestToken(appId);

            var connectMsg = StsMessage.Build("Auth", "RequestToken", StsTransactionId, bodyStr,
                StsMessageType.RequestAuthRequestToken);

            SendData(connectMsg);
        }

        /// <summary>
        /// Returns the token and clears it, so a second call returns null until another
        /// RequestToken reply arrives.
        /// </summary>
        public string PopToken()
        {
            var authnToken = _requestedAuthnToken;
            _requestedAuthnToken = null;
            return authnToken;
        }

        /// <summary>
        /// The previous SendIpAuthCodeResult stays in place until the reply overwrites it.
        /// </summary>
        public void SendIpAuthCode()
        {
            var bodyStr = StsMessageBodyFactory.ForIpAuthzSendIpAuthCode();
            var connectMsg = StsMessage.Build("IpAuthz", "SendIpAuthCode", StsTransactionId, bodyStr,
                StsMessageType.RequestIpAuthzSendAuthCode);

            SendData(connectMsg);
        }

        /// <summary>
        /// Clears LoginResult, not VerifySecondaryAuthResult; the reply later sets
        /// VerifySecondaryAuthResult.
        /// </summary>
        public void VerifySecondaryAuth(SecondaryAuthType authType, string authCode)
        {
            LoginResult = null;

            var bodyStr = StsMessageBodyFactory.ForAuthVerifySecondaryAuth(authType, authCode);
            var connectMsg = StsMessage.Build("Auth", "VerifySecondaryAuth", StsTransactionId, bodyStr,
                StsMessageType.RequestAuthVerifySecondaryAuth);

            SendData(connectMsg);
        }


        public void IpAuthzAddIp()
        {
            // Cleared first, so a null value means no reply has arrived yet for this request.
            AddIpResult = null;

            var bodyStr = StsMessageBodyFactory.ForIpAuthzAddIp();
            var connectMsg = StsMessage.Build("IpAuthz", "AddIp", StsTransactionId, bodyStr,
                StsMessageType.RequestIpAuthzAddIp);

            SendData(connectMsg);
        }

        /// <summary>
        /// The transaction id is read once, so the message and the _requestedQueue key match. The
        /// task completes when OnRequestPushToken calls SetTaskResult. If SendData does not send,
        /// the completion source is never registered, and only WithTimeout's behaviour can end the
        /// task.
        /// </summary>
        public Task<ReplyMessage> GetPushTokenAsync(PushTokenRequest request)
        {
            var tcs = new TaskCompletionSource<ReplyMessage>()
                .WithTimeout(TimeSpan.FromMilliseconds(Timeout));

            var bodyStr = Serialize(request);

            var transactionId = StsTransactionId;

            var msg = StsMessage.Build("Push", "RequestDeviceToken", transactionId, bodyStr,
                 StsMessageType.RequestPushToken);

            SendData(msg, tcs);

            return tcs.Task;
        }

        /// <summary>
        /// Works the same way as GetPushTokenAsync; OnRefreshDeviceToken completes the task.
        /// </summary>
        public Task<ReplyMessage> RefreshUpdateKeyAsync(RefreshUpdateKeyRequest request)
        {
            var tcs = new TaskCompletionSource<ReplyMessage>()
                 .WithTimeout(TimeSpan.FromMilliseconds(Timeout));

            var bodyStr = Serialize(request);

            var transactionId = StsTransactionId;

            var msg = StsMessage.Build("Push", "RefreshDeviceTokens", transactionId, bodyStr,
                 StsMessageType.RefreshUpdateKey);

            SendData(msg, tcs);

            return tcs.Task;
        }

        public event EventHandler<KickReason> Kicked;

        private void RaiseKicked(KickReason reason)
        {
            Kicked?.Invoke(this, reason);
        }

        /// <summary>
        /// Nothing reaches Logging subscribers unless LoggingEnabled is true.
        /// </summary>
        protected virtual void OnLogging(LogEventArgs e)
        {
            if (LoggingEnabled)
                Logging?.Invoke(this, e);
        }

        /// <summary>
        /// Serializes a request body to XML. Mapping the empty prefix to the empty namespace keeps
        /// XmlSerializer from adding its default namespace declarations. The shared settings leave
        /// out the XML declaration, and a newline is appended after the document.
        /// </summary>
        private static string Serialize<T>(T obj)
            where T : new()
        {
            var serializer = new XmlSerializer(typeof(T));
            var xns = new XmlSerializerNamespaces();
            xns.Add(string.Empty, string.Empty);

            using (var writer = new StringWriter())
            {
                using (var xmlWriter = XmlWriter.Create(writer, _xmlWriterSettings))
                {
                    serializer.Serialize(xmlWriter, obj, xns);
                    writer.Write('\n');
                    return writer.ToString();
                }
            }
        }

        protected virtual void OnPushMessageReceived(MapPushMessageEventArgs e)
        {
            PushMessageReceived?.Invoke(this, e);
        }

        /// <summary>
        /// Raised from the ping timer's thread after three ticks without a Ping reply. Subscribers
        /// receive this instance and null event args.
        /// </summary>
        protected virtual void OnNeedReconnection()
        {
            NeedReconnection?.Invoke(this, null);
        }
    }
}
