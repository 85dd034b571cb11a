/*
 * Keeps one TCP connection to an STS server, runs a token login handshake over it, and then
 * exchanges request and notification messages. ConnectWithToken opens the socket. OnConnected
 * starts a ping timer, sends Sts Connect and starts a receive loop, and each reply handler sends
 * the next step: LoginTokenStart, then TokenKeyData, then LoginFinish, after which both directions
 * are RC4-encrypted. Outgoing requests go through SendData, which registers each transaction id in
 * _requestedQueue. OnReceive decrypts incoming bytes, lets StsMessageDispatcher split them into
 * messages and routes each through OnStsMessage to a handler that sets a public result property,
 * completes a waiting task or raises an event. _recvLock and _sendLock guard the socket, cipher
 * and pending-request state across socket callback threads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Timers;
using System.Xml;
using System.Xml.Serialization;
using Formula.Core.Extensions;
using Formula.Security;
using Formula.Services.Log;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Handlers;
using Formula.Services.Log.Models;
using Formula.Services.Log.Models.Logis;
using Formula.Services.Log.Models.Logis.Payloads;
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Data.Login;
using Formula.Services.Platform.Encrypt;
using Formula.Services.Platform.Exceptions;
using Formula.Services.Platform.Helpers;
using Formula.Services.Platform.Sts.Data;
using Formula.Services.Platform.Sts.Result;
using Formula.Services.Platform.Sts.Reply;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Sts
{
	public class NcStsSocket : IDisposable
	{
		/// <summary>
		/// Only stores settings; nothing touches the network until ConnectWithToken. timeout is in
		/// milliseconds, as the push request methods show.
		/// </summary>
		public NcStsSocket(ILogHandler logHandler,
						   string serverHost,
						   int serverPort,
						   int timeout)
		{
			IsAuthenticated = false;
			Timeout = timeout;
			_logHandler = logHandler;
			_serverHost = serverHost;
			_serverPort = serverPort;
		}

		/// <summary>
		/// Both ciphers are set together in AuthLoginFinish and cleared together in Dispose, so
		/// traffic before LoginFinish is plain UTF-8.
		/// </summary>
		private bool MessageRC4EncrytionEnabled => _sendRc4 != null && _recvRc4 != null;

		public string AuthProviderCode { get; private set; }

		public bool LoggingEnabled { get; set; }

		private bool IsAuthenticated { get; set; }

		public int Timeout { get; }

		/// <summary>
		/// Reflects only the socket's last known state; it can still be true right after the peer
		/// has gone, until a receive or send fails.
		/// </summary>
		private bool IsSocketConnected => _clientSocket?.Connected ?? false;

		/// <summary>
		/// True only after a successful LoginFinish reply on an open socket; a LogoutMyClient OK
		/// reply or Dispose makes it false again.
		/// </summary>
		public bool IsConnected => IsSocketConnected && IsAuthenticated;

		/// <summary>
		/// Set to null at the start of ConnectWithToken and later filled by a login reply handler,
		/// a connect failure or an ErrNotAllowedIp header, so a null value means the login is still
		/// in progress.
		/// </summary>
		public ValidateResult LoginResult { get; set; }

		public SendIpAuthCodeResult SendIpAuthCodeResult { get; set; }

		public VerifySecondaryAuthResult VerifySecondaryAuthResult { get; set; }

		// Events
		public event EventHandler<MapPushMessageEventArgs> PushMessageReceived;

		public event EventHandler NeedReconnection;

		public event EventHandler<NotifyPlayEndedEventArgs> NotifyPlayEnded;

		public AddIpResult AddIpResult { get; set; }

		/// <summary>
		/// Handshake material: the two random values and the server public key are kept until
		/// AuthLoginFinish derives the RC4 keys from them.
		/// </summary>
		private byte[] _srpClientRandomKey;
		private byte[] _srpServerRandomKey;
		private byte[] _srpServerPublicKey;
		private byte[] _srpPreMasterSecret;

		private int _programId;
		private string _appId;
		/// <summary>
		/// Holds the token passed to ConnectWithToken; AuthTokenKeyData sends it together with the
		/// pre-master secret.
		/// </summary>
		private string _clue1 = string.Empty;
		/// <summary>
		/// Replaced on every read by the dispatcher's out parameter, so it only ever holds the
		/// messages parsed from the latest chunk.
		/// </summary>
		private Queue<IStsMessage> _messageQueue = new Queue<IStsMessage>();
		/// <summary>
		/// The message most recently handed to SendData; HandleError reports its headers and body
		/// as the request part of the error.
		/// </summary>
		private StsMessage _sendMessage;

		private long _incrementalStsTransactionId;
		/// <summary>
		/// Reading this property increments the counter, so each read gives a new id: the first is
		/// 1, the next 2, and so on. Read it only once per message.
		/// </summary>
		private long StsTransactionId => ++_incrementalStsTransactionId;

		private static readonly XmlWriterSettings _xmlWriterSettings;

		private Socket _clientSocket;
		private RC4 _sendRc4;
		private RC4 _recvRc4;
		/// <summary>
		/// Non-null only between a first TokenKeyData failure with error code 10 and the reply to
		/// the retry; it limits that retry to one.
		/// </summary>
		private ReplyCommonError _handleOnRetryError;

		private Timer _pingTimer;
		/// <summary>
		/// Counts ping timer ticks since the last Ping reply; OnStsMessage resets it to 0.
		/// </summary>
		private int _unreceivedPingReplyCount;

		private readonly object _sendLock = new object();
		private readonly object _recvLock = new object();

		/// <summary>
		/// Pending requests keyed by transaction id. SendData adds an entry before sending,
		/// OnReceive removes it after the reply's handler has run, and SetTaskResult reads it in
		/// between.
		/// </summary>
		private readonly Dictionary<long, StsMessageContext> _requestedQueue = new Dictionary<long, StsMessageContext>();

		private readonly StsMessageDispatcher _messageDispatcher = new StsMessageDispatcher();

		private bool _disposed;

		public event EventHandler<KickReason> Kicked;

		private string _requestedAuthnToken;

		private readonly ILogHandler _logHandler;
		private readonly string _serverHost;
		private readonly int _serverPort;
		/// <summary>
		/// Drives OnSendCompleted: only a completed send while the state is Connect starts
		/// LoginTokenStart.
		/// </summary>
		private SrpState _srpState;

		static NcStsSocket()
		{
			// OmitXmlDeclaration and CloseOutput false let Serialize produce a bare XML body
			// inside a StringWriter that it owns and reads itself.
			_xmlWriterSettings = new XmlWriterSettings
			{
				CloseOutput = false,
				Encoding = System.Text.Encoding.UTF8,
				OmitXmlDeclaration = true,
				Indent = true
			};
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Takes _recvLock before _sendLock, the same order as SendData, so the two paths cannot
		/// wait on each other. Repeat calls return at the flag check.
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
						// Disconnect is only attempted while the socket still reports connected;
						// the socket is disposed and nulled either way, which OnReceive and
						// SendData check for.
						if (_clientSocket != null)
						{
							if (IsSocketConnected)
								_clientSocket.Disconnect(false);
							_clientSocket.Dispose();
							_clientSocket = null;
						}

						_pingTimer?.Dispose();
						_pingTimer = null;
					}

					_disposed = true;
				}
			}
		}

		/// <summary>
		/// Dispatches by message type; types with no case are ignored. The logout case only matches
		/// on an OK status, and a Ping of any status clears the unanswered-ping counter.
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
				case StsMessageType.RequestAuthLoginFinish:
					OnAuthLoginFinish(stsMessage);
					break;
				case StsMessageType.RequestAuthRequestToken:
					OnAuthRequestToken(stsMessage);
					break;
				case StsMessageType.RequestAuthLogoutMyClient when stsMessage.StatusCode == StsStatusCode.OK:
					IsAuthenticated = false;
					LoginResult = null;
					break;
				case StsMessageType.NotificationPresenceUserLogout:
					OnPresenceUserLogout(stsMessage);
					break;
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
				case StsMessageType.NotificationNotifyPlayEnded:
					OnNotifyPlayEnded(stsMessage);
					break;
			}
		}

		private void OnNotifyPlayEnded(StsMessage reply)
		{
			// Notifications are accepted with an OK status or with the status left at the enum's
			// default value.
			if (reply.StatusCode == StsStatusCode.OK || reply.StatusCode == default(StsStatusCode))
			{
				WriteLog("NotifyPlayEnded Received" + Environment.NewLine + reply.Body);
				using (var replyMessage = ReplyMessage.Parse<NotifyPlayEnded>(reply.Body, reply.StatusCode))
				{
					OnNotifyPlayEndedReceived(new NotifyPlayEndedEventArgs(replyMessage.Body as NotifyPlayEnded));
				}
			}
			else
			{
				HandleError(reply, nameof(OnNotifyPlayEnded), StsMessageType.Error, needSetLoginResult: false);
				SetTaskResult<StsErrorMessage>(reply);
			}
		}

		private void OnPushMessage(StsMessage reply)
		{
			if (reply.StatusCode == StsStatusCode.OK || reply.StatusCode == default(StsStatusCode))
			{
				WriteLog("PushMessage Received " + reply.Body);
				// The body is HTML-decoded before parsing; the parsed Message field is JSON that
				// is read again into MapPushMessageInfo, and only its Content is passed to
				// subscribers.
				using (var replyMessage = ReplyMessage.Parse<MapPushMessage>(WebUtility.HtmlDecode(reply.Body), reply.StatusCode))
				{
					var pushMsgObj = JsonConvert.DeserializeObject<MapPushMessageInfo>((replyMessage.Body as MapPushMessage).Message);
					OnPushMessageReceived(new MapPushMessageEventArgs(pushMsgObj.Content));
				}
			}
			else
			{
				HandleError(reply, nameof(OnPushMessage), StsMessageType.Error, needSetLoginResult: false);
				SetTaskResult<StsErrorMessage>(reply);
			}
		}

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
		/// Completes the task that the original caller is awaiting, if its request registered one.
		/// A body that fails to parse as T still completes the task, with an Error-status
		/// StsErrorMessage holding the body and the exception text. TrySetResult leaves an already
		/// completed task alone.
		/// </summary>
		private void SetTaskResult<T>(StsMessage reply)
		{
			var transactionId = (long)reply.TransactionId;
			if (_requestedQueue.ContainsKey(transactionId))
			{
				StsMessageContext context = _requestedQueue[transactionId];
				if (context.CompletionSource != null)
				{
					try
					{
						var replyMessage = ReplyMessage.Parse<T>(reply.Body, reply.StatusCode);
						context.CompletionSource.TrySetResult(replyMessage);
					}
					catch (Exception e)
					{
						var tempMessage = new ReplyMessage<StsErrorMessage>(new StsErrorMessage
						{
							ErrorText = $"[CliGate] Body: {reply.Body}\r\n[CliGate] ErrorMessage: {e.Message}"
						}, StsStatusCode.Error);
						context.CompletionSource.TrySetResult(tempMessage);
					}
				}
			}
		}

		/// <summary>
		/// Turns an error reply into a CliGateErrorResult and logs it with the request and reply
		/// text; the exception is logged, never thrown. With needSetLoginResult the same result
		/// becomes an ERROR LoginResult, which ends a login attempt.
		/// </summary>
		private void HandleError(StsMessage reply,
								 string messageName,
								 StsMessageType finishType,
								 bool needSetLoginResult = false,
								 string tracker = null)
		{
			using (var errorMessage = ReplyCommonError.Load(reply.Body))
			{
				WriteLog($"[HandleError] Request: {messageName}, StsMessageType: {finishType}, {errorMessage}"
                    , tracker: tracker);

				CliGateErrorResult result = new CliGateErrorResult
				{
					Error = errorMessage.ErrorCode,
					Line = errorMessage.Line,
					Module = errorMessage.Module,
					Product = errorMessage.Server,
					Text = errorMessage.ErrorText,
					ErrorDetail = new ErrorResultDetail(errorMessage.ErrorDetail)
				};

				var ex = new CliGateException(_sendMessage.Headers, _sendMessage.Body,
					reply.Headers, reply.Body, result);

				var props = new StringProps()
					.Add("RequestHeader", ex.RequestHeader)
					.Add("RequestBody", ex.RequestBody)
					.Add("ResponseHeader", ex.ResponseHeader)
					.Add("ResponseBody", ex.ResponseBody)
				    .AddWithJsonString("Result", ex.Result);

				WriteException(ex, props :props, logTypes: LogType.API | LogType.Error, tracker: tracker);

				if (needSetLoginResult)
					LoginResult = new ValidateResult
					{
						ValidateResultStatus = ValidateResultStatus.ERROR,
						ValidateMessageType = ValidateMessageType.Message,
						ErrorResult = result,
						LoginResult = null
					};
			}
		}

		/// <summary>
		/// First handshake reply: stores the server random value and public key, both
		/// Base64-decoded, and then sends TokenKeyData at once.
		/// </summary>
		private void OnAuthLoginTokenStart(StsMessage reply)
		{
			if (reply.StatusCode == StsStatusCode.OK)
			{
				using (var msg = ReplyAuthLoginTokenStart.Load(reply.Body))
				{
					_srpServerRandomKey = Convert.FromBase64String(msg.ServerRand);
					_srpServerPublicKey = Convert.FromBase64String(msg.ServerPublicKey);

					AuthTokenKeyData();
				}
			}
			else
			{
				HandleError(reply, nameof(AuthLoginTokenStart), StsMessageType.RequestAuthLoginTokenStart, needSetLoginResult: true, tracker: "Login");
			}
		}

		/// <summary>
		/// A successful LoginFinish fills LoginResult from the reply before IsAuthenticated becomes
		/// true, so a caller that checks IsConnected finds a result ready.
		/// </summary>
		private void OnAuthLoginFinish(StsMessage reply)
		{
			if (reply.StatusCode == StsStatusCode.OK)
			{
				using (var msg = ReplyAuthLoginFinish.Load(reply.Body))
				{
                    this.LoginResult = new ValidateResult
                    {
                        ValidateResultStatus = ValidateResultStatus.SUCCESS,
                        ValidateMessageType = ValidateMessageType.None,
                        ErrorResult = null,
                        LoginResult = new LoginResult
                        {
                            LoginName = msg.LoginName,
                            Session = msg.Session,
                            SessionSecret = string.Empty,
                            ExpireAt = DateTime.MaxValue,
                            UserStatus = string.Empty,
                            LocationId = msg.LocationId,
                            AccessMask = msg.AccessMask,
                            UserId = msg.UserId,
                            UserCredentialCode = msg.UserCredentialCode,
                            UserCenter = msg.UserCenter.ToString(),
                            LoginCenter = msg.UserCenter.ToString(),
                            UserName = msg.UserName,
                            PortalName = string.Empty,
                            Roles = msg.Roles.ToArray(),
                            IsMigrationRequired = msg.MigrationContext?.MigrationRequired == 1
					}
					};
				}
				IsAuthenticated = true;
			}
			else
			{
				IsAuthenticated = false;
				HandleError(reply, nameof(AuthLoginFinish), StsMessageType.RequestAuthLoginFinish, needSetLoginResult: true, tracker: "Login");
			}
		}

		/// <summary>
		/// Sends LoginFinish again with a new transaction id. Unlike AuthLoginFinish, it leaves
		/// _srpState and the existing ciphers as they are.
		/// </summary>
		public void ResumeLoginFinish()
		{
			var bodyMessage = StsMessageBodyFactory.ForAuthLoginFinish();
			SendData(StsMessage.Build("Auth", "LoginFinish",
				StsTransactionId,
				bodyMessage,
				StsMessageType.RequestAuthLoginFinish));
		}

		/// <summary>
		/// Raises Kicked with the server's reason; it does not change IsAuthenticated or
		/// LoginResult.
		/// </summary>
		private void OnPresenceUserLogout(StsMessage reply)
		{
            using(var msg = ReplyPresenceUserLogout.Load(reply.Body))
            {
                RaiseKicked(msg.KickReason);
            }
				
		}

		/// <summary>
		/// The IP authorisation handlers report through public properties that callers read
		/// afterwards. The error branch stores the parsed error and also logs it through
		/// HandleError.
		/// </summary>
		private void OnIpAuthzSendIpAuthCode(StsMessage reply)
		{
			if (reply.StatusCode == StsStatusCode.OK)
			{
				using (var replyMessage = ReplyCommon.Load(reply.Body))
				{
					SendIpAuthCodeResult = new SendIpAuthCodeResult(NPCliGateResultStatus.OK) { Reply = replyMessage };
				}
			}
			else
			{
				using (var errorMessage = ReplyCommonError.Load(reply.Body))
				{
					SendIpAuthCodeResult = new SendIpAuthCodeResult(NPCliGateResultStatus.Error) { Error = errorMessage };

					HandleError(reply, "AuthzSendIpAuthCode", StsMessageType.RequestIpAuthzSendAuthCode);
				}
			}
		}

		private void OnAuthVerifySecondaryAuth(StsMessage reply)
		{
			if (reply.StatusCode == StsStatusCode.OK)
			{
				using (var replyMessage = ReplyCommon.Load(reply.Body))
				{
					VerifySecondaryAuthResult = new VerifySecondaryAuthResult(NPCliGateResultStatus.OK) { Reply = replyMessage };
				}
			}
			else
			{
				using (var errorMessage = ReplyCommonError.Load(reply.Body))
				{
					VerifySecondaryAuthResult = new VerifySecondaryAuthResult(NPCliGateResultStatus.Error) { Error = errorMessage };

					HandleError(reply, "AuthVerifySecondaryAuth", StsMessageType.RequestAuthVerifySecondaryAuth);
				}
			}
		}

		private void OnIpAuthzAddIp(StsMessage reply)
		{
			if (reply.StatusCode == StsStatusCode.OK)
			{
				using (var replyMessage = ReplyCommon.Load(reply.Body))
				{
					AddIpResult = new AddIpResult(NPCliGateResultStatus.OK) { Reply = replyMessage };
				}
			}
			else
			{
				using (var errorMessage = ReplyCommonError.Load(reply.Body))
				{
					AddIpResult = new AddIpResult(NPCliGateResultStatus.Error) { Error = errorMessage };

					HandleError(reply, nameof(IpAuthzAddIp), StsMessageType.RequestIpAuthzAddIp);
				}
			}
		}

		private void OnAuthRequestToken(StsMessage reply)
		{
			WriteLog(nameof(OnAuthRequestToken), tracker: "Login");
			if (reply.StatusCode == StsStatusCode.OK)
			{
				using (var msg = ReplyAuthRequestToken.Load(reply.Body))
				{
					// Kept until PopToken takes it; a later reply overwrites an untaken token.
					_requestedAuthnToken = msg.AuthnToken;
				}
			}
			else
			{
				HandleError(reply, nameof(AuthRequestToken), StsMessageType.Error, tracker: "Login");
			}
		}

		/// <summary>
		/// Worked case: the first TokenKeyData reply fails with error code 10, so the error is
		/// stored and the request is sent again with useAlternativeRsa. The second reply is logged
		/// as the retry result. If it succeeds, LoginFinish follows. If it fails,
		/// _handleOnRetryError is no longer null, so the else branch clears it and ends the login
		/// with an ERROR LoginResult.
		/// </summary>
		private void OnAuthTokenKeyData(StsMessage reply)
		{
			if (_handleOnRetryError != null)
			{
				var retryProps = new StringProps()
					.Add("IsSuccess", reply.StatusCode == StsStatusCode.OK)
                    .AddWithJsonString("RetryError", _handleOnRetryError);

				WriteLog("CliGateAuthTokenKeyDataRetryResult", retryProps, LogType.API | LogType.Error, tracker: "Login");

				_logHandler.WriteLog(LoginPayload.CliGateAuthTokenKeyDataRetryResult(reply.StatusCode == StsStatusCode.OK, _handleOnRetryError.ToString()));
			}
			if (reply.StatusCode == StsStatusCode.OK)
			{
				_handleOnRetryError = null;
				AuthLoginFinish();
			}
			else
			{
				using (var errorMessage = ReplyCommonError.Load(reply.Body))
				{
					if (errorMessage.ErrorCode == 10 && _handleOnRetryError == null)
					{
						_handleOnRetryError = errorMessage;
						AuthTokenKeyData(useAlternativeRsa: true);
					}
					else
					{
						_handleOnRetryError = null;
						HandleError(reply, nameof(AuthTokenKeyData), StsMessageType.RequestAuthTokenKeyData,
							needSetLoginResult: true, tracker: "Login");
					}
				}
			}
		}

		/// <summary>
		/// Both locks are held so that registering in _requestedQueue, replacing _sendMessage and
		/// starting the send cannot interleave with OnReceive or another send.
		/// </summary>
		private void SendData(StsMessage sendMessage, TaskCompletionSource<ReplyMessage> tcs = null)
		{
			lock (_recvLock)
			lock (_sendLock)
			{
				if (_clientSocket == null)
				{
					WriteLog("_clientSocket is null");
					return;
				}
				_sendMessage = sendMessage;
				WriteLog($"[Request] [{DateTime.Now}] : \n{sendMessage.Headers}");

				// Depends on the order of the StsMessageType values: types at or before
				// RequestAuthLogoutMyClient may go out on an open socket before authentication,
				// and all later types need a completed login.
				bool isAllowToSendUnauthenticated = sendMessage.MessageType <= StsMessageType.RequestAuthLogoutMyClient ? true : false;

				if (IsConnected || (IsSocketConnected && isAllowToSendUnauthenticated))
				{
					var sendDataBytes = Encoding.UTF8.GetBytes(sendMessage.ToSerialize());

					// RC4 is a stream cipher, so messages must be encrypted in the same order they
					// are written to the socket; _sendLock keeps that order.
					if (MessageRC4EncrytionEnabled)
						sendDataBytes = _sendRc4.Encrypt(sendDataBytes);

					using (var sendEventArgs = new SocketAsyncEventArgs())
					{
						sendEventArgs.SetBuffer(sendDataBytes, 0, sendDataBytes.Length);
						sendEventArgs.Completed -= OnSendCompleted;
						sendEventArgs.Completed += OnSendCompleted;
						// Registered before sending, so a reply that comes back at once finds its request.
						if (sendMessage.TransactionId != null)
						{
							var content = new StsMessageContext(sendMessage.MessageType, tcs);
							_requestedQueue.Add((long)sendMessage.TransactionId, content);
						}

						// SendAsync returns false when it finished at once, and then no Completed
						// event is raised, so the handler is called here.
						if (!_clientSocket.SendAsync(sendEventArgs))
							OnSendCompleted(_clientSocket, sendEventArgs);
					}
				}
				else
				{
					WriteLog("[SendData] Not connected");
					// Instead of sending, a synthetic error reply with status -1 for the same
					// message type goes straight through OnStsMessage, so the type's usual error
					// branch runs on this thread.
					var errorEvent = StsMessage.BuildForError(sendMessage
						, -1, "CliGate is not connected.", sendMessage.MessageType);
					OnStsMessage(errorEvent);
				}
			}
		}

		/// <summary>
		/// Runs after every send, but starts the login only while the state is Connect.
		/// AuthLoginTokenStart changes the state before it sends, so its own completion does not
		/// start it again.
		/// </summary>
		private void OnSendCompleted(object sender, SocketAsyncEventArgs e)
		{
			if (e.SocketError == SocketError.Success)
			{
				if (_srpState == SrpState.Connect)
					AuthLoginTokenStart();
			}
		}

		/// <summary>
		/// Login with token
		/// </summary>
		public void ConnectWithToken(string appId, int programId, string providerCode, string token)
		{
			WriteLog("Called ConnectWithToken");
			this.LoginResult = null;

			// Connects only when no socket is open. appId, programId, providerCode and token are
			// stored for the handshake steps that follow the connect.
			if (!IsSocketConnected)
			{
				IsAuthenticated = false;
				_appId = appId;
				_programId = programId;
				AuthProviderCode = providerCode;
				_clue1 = token;

				using (var socketArgs = new SocketAsyncEventArgs())
				{
					try
					{
						// Only the first address that DNS returns is tried.
						var host = Dns.GetHostAddresses(_serverHost)[0];
						var ipEndPoint = new IPEndPoint(host, _serverPort);
						socketArgs.RemoteEndPoint = ipEndPoint;
						socketArgs.Completed += OnConnected;
						_clientSocket = new Socket(ipEndPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);

						WriteLog("[ConnectWithToken] Try socket connection.");
						if (!_clientSocket.ConnectAsync(socketArgs))
							OnConnected(_clientSocket, socketArgs);
					}
					catch (Exception ex)
					{
						var message = $"[NcStsSocket][ConnectWithToken] Socket connection failed.";
						this.WriteException(ex, message);

						// Any failure while resolving, creating or starting the connect ends the
						// login at once with error -300.
						this.LoginResult = new ValidateResult
						{
							ValidateResultStatus = ValidateResultStatus.ERROR,
							ValidateMessageType = ValidateMessageType.Message,
							ErrorResult = new AppErrorResult { Error = -300 },
							LoginResult = null
						};
					}
				}
			}
			else
			{
				var bodyMessage = StsMessageBodyFactory.ForAuthLoginFinish();
				// On an already open socket, an error message of type RequestAuthLoginFinish with
				// code 102004 is dispatched, so it reaches OnAuthLoginFinish, which clears
				// IsAuthenticated.
				var errorEvent = StsMessage.BuildForError(StsMessage.Build("Sts", "Connect", transactionId: null, body: bodyMessage), 102004, "Channel Already Connected", StsMessageType.RequestAuthLoginFinish);
				OnStsMessage(errorEvent);
			}
		}

		/// <summary>
		/// Only asks the server to log this client out; an OK reply clears IsAuthenticated and
		/// LoginResult, but the socket stays open.
		/// </summary>
		public void Disconnect()
		{
			if (!IsSocketConnected)
				return;
			var bodyMessage = StsMessageBodyFactory.ForAuthLogoutMyClient();
			SendData(StsMessage.Build("Auth", "LogoutMyClient",
				StsTransactionId,
				bodyMessage,
				StsMessageType.RequestAuthLogoutMyClient));
		}

		/// <summary>
		/// On success, starts or restarts the ping timer, sends Sts Connect, and starts the first
		/// 4096-byte receive, whose completions keep the receive loop going.
		/// </summary>
		private void OnConnected(object sender, SocketAsyncEventArgs e)
		{
			if (e.SocketError == SocketError.Success)
			{
				WriteLog("Succeed CliGate Socket OnConnected");
				if (_pingTimer == null)
				{
					// Ticks every 60000 ms. Worked case with no Ping replies: ticks 1 to 3 raise
					// the count to 1, 2 and 3 and each sends a ping; tick 4 raises it to 4, which
					// is over 3, so the timer stops and NeedReconnection is raised.
					_pingTimer = new Timer(TimeSpan.FromMinutes(1).TotalMilliseconds);
					_pingTimer.Elapsed += (object o, ElapsedEventArgs args) =>
					{
						if (!IsSocketConnected)
						{
							_pingTimer.Stop();
							return;
						}

						if (++_unreceivedPingReplyCount > 3)
						{
							_pingTimer.Stop();
							WriteLog("Need reconnection");
							OnNeedReconnection();
							return;
						}
						SendPing();
					};
					_pingTimer.Start();
				}
				else
				{
					// Stopping and starting again restarts the one-minute interval on a new
					// connection.
					_pingTimer.Stop();
					_pingTimer.Start();
				}

				AuthConnect();

				var receiveEventArgs = new SocketAsyncEventArgs();
				receiveEventArgs.SetBuffer(new byte[4096], 0, 4096);
				receiveEventArgs.Completed += OnReceive;
				if (!_clientSocket.ReceiveAsync(receiveEventArgs))
					OnReceive(_clientSocket, receiveEventArgs);
			}
			else
			{
				WriteLog("Failed CliGate Socket OnConnected: " + e.SocketError.ToString());
			}
		}

		/// <summary>
		/// Handles one completed read and then starts the next. _recvLock keeps the reads in order,
		/// which the RC4 receive cipher needs because its state carries from one chunk to the next.
		/// </summary>
		private void OnReceive(object sender, SocketAsyncEventArgs e)
		{
			try
			{
				lock (_recvLock)
				{
					// When the connection is disconnected, this code is executed. 
					if (_clientSocket == null)
						return;

					// The server closed the connection or the socket failed.
					if (e.SocketError != SocketError.Success || e.BytesTransferred == 0)
					{
						OnNeedReconnection();
						return;
					}

					if (e.BytesTransferred > 0)
					{
						string response = null;

						// Only the bytes actually received are copied and decrypted, so the cipher
						// state advances by exactly that many bytes.
						if (MessageRC4EncrytionEnabled)
						{
							var encryptedResponse = new byte[e.BytesTransferred];
							Array.Copy(e.Buffer, encryptedResponse, e.BytesTransferred);
							var decryptedResponse = _recvRc4.Decrypt(encryptedResponse);
							response = Encoding.UTF8.GetString(decryptedResponse);
						}
						else
							response = Encoding.UTF8.GetString(e.Buffer, 0, e.BytesTransferred);

						if (response.StartsWith("<Error", StringComparison.Ordinal))
						{
							WriteLog($"[Response] [{DateTime.Now}] : \n{response}");
						}

						// A header containing ErrNotAllowedIp sets an ERROR LoginResult with code
						// 3721, and the chunk is not passed on to the dispatcher.
						if (StsMessage.GetHeader(response).Contains("ErrNotAllowedIp"))
						{
							LoginResult = new ValidateResult
							{
								ValidateMessageType = ValidateMessageType.Message,
								ValidateResultStatus = ValidateResultStatus.ERROR,
								ErrorResult = new CliGateErrorResult { Error = 3721 }
							};
						}
						else
						{
							// The dispatcher gets _requestedQueue as well as the text and returns
							// a queue of parsed messages, so one read can yield several messages.
							_messageDispatcher.ProcessMessage(response, _requestedQueue, out _messageQueue);

							foreach (var msg in _messageQueue.OfType<StsMessage>())
							{
								try
								{
									OnStsMessage(msg);
								}
								catch (Exception ex)
								{
									// A message that fails in its handler must not stop the next receive below.
									WriteException(ex);
								}

								// The pending entry is removed only after the handler has run,
								// because SetTaskResult inside the handler looks it up by
								// transaction id.
								var requestedHeaderFromQueue = default(string);
								if (msg.TransactionId != null)
								{
									if (_requestedQueue.ContainsKey((long)msg.TransactionId))
									{
										var transactionId = (long)msg.TransactionId;
										requestedHeaderFromQueue = $"{_requestedQueue[transactionId]} {msg.Headers}";
										_requestedQueue.Remove(transactionId);
									}
									else
										requestedHeaderFromQueue = msg.Headers;
								}
								else
									requestedHeaderFromQueue = msg.Headers;

								// Ping replies are logged when the combined request and reply
								// header text begins with Ping.
								if (requestedHeaderFromQueue?.StartsWith("Ping", StringComparison.Ordinal) == true)
								{
									WriteLog($"[Ping][Response] [{DateTime.Now}] : {requestedHeaderFromQueue}\n{msg.Body}");
								}
							}
						}
					}

					// A new buffer is given for each read. receiving is null when the socket was
					// disposed during handling, and then no further read is started.
					e.SetBuffer(new byte[4096], 0, 4096);
					var receiving = _clientSocket?.ReceiveAsync(e);
					if (!receiving.GetValueOrDefault())
					{
						this.WriteLog($"ReceiveAsync result: {receiving}");
						// Completed at once: the data is read here, since no Completed event follows.
						if (receiving == false)
							Task.Run(() => OnReceive(sender, e));
					}
				}
			}
			catch (Exception ex)
			{
				WriteException(ex);
			}
		}


		/// <summary>
		/// Marks the Connect state before sending, so OnSendCompleted for this message starts
		/// LoginTokenStart. The message carries no transaction id, so it is not registered in
		/// _requestedQueue.
		/// </summary>
		private void AuthConnect()
		{
			_srpState = SrpState.Connect;
			var bodyMessage = StsMessageBodyFactory.ForStsConnect(400, 28848, 1000, 1,
				NetworkHelper.GetClientIpOrDefault(), _programId, 1001);
			SendData(StsMessage.Build("Sts", "Connect", transactionId: null, body: bodyMessage));
		}

		private void AuthLoginTokenStart()
		{
			_srpState = SrpState.LoginStart;
			// 클라이언트의 난수를 생성한다
			_srpClientRandomKey = Utils.GenerateRandomBytes(32);
			var bodyMessage = StsMessageBodyFactory.ForAuthLoginTokenStart(_srpClientRandomKey);
			SendData(StsMessage.Build("Auth", "LoginTokenStart",
				StsTransactionId,
				bodyMessage,
				StsMessageType.RequestAuthLoginTokenStart));
		}

		/// <summary>
		/// Makes a new 48-byte pre-master secret on each call, a retry included: the first two
		/// bytes are set to 0x03 and the other 46 stay random. The secret is kept for
		/// AuthLoginFinish and sent with the stored token, provider code and app id.
		/// </summary>
		private void AuthTokenKeyData(bool useAlternativeRsa = false)
		{
			_srpState = SrpState.TokenKeyData;
			var pmsBytes = Utils.GenerateRandomBytes(48);
			pmsBytes[0] = 0x03;
			pmsBytes[1] = 0x03;
			_srpPreMasterSecret = pmsBytes;

			var bodyMessage = StsMessageBodyFactory.ForAuthTokenKeyData(_srpPreMasterSecret, _srpServerPublicKey, _clue1, AuthProviderCode, _appId, useAlternativeRsa);
			SendData(StsMessage.Build("Auth", "TokenKeyData",
				StsTransactionId,
				bodyMessage,
				StsMessageType.RequestAuthTokenKeyData));
		}

		/// <summary>
		/// Derives the key pair from the server random, client random and pre-master secret, and
		/// installs both ciphers before sending. LoginFinish itself is therefore already encrypted,
		/// and its reply is decrypted with the new receive cipher.
		/// </summary>
		private void AuthLoginFinish()
		{
			_srpState = SrpState.LoginFinish;
			Utils.CreateRC4EncryptKey(_srpServerRandomKey, _srpClientRandomKey, _srpPreMasterSecret,
				out var sendKey, out var recvKey);
			// The send cipher is built from the key returned as recvKey, and the receive cipher
			// from sendKey.
			_sendRc4 = new RC4(recvKey);
			_recvRc4 = new RC4(sendKey);

			var bodyMessage = StsMessageBodyFactory.ForAuthLoginFinish();
			SendData(StsMessage.Build("Auth", "LoginFinish",
				StsTransactionId,
				bodyMessage,
				StsMessageType.RequestAuthLoginFinish));
		}

		public void SendPing()
		{
			SendData(StsMessage.Build("Sts", "Ping",
				StsTransactionId,
				string.Empty,
				StsMessageType.Ping));
		}

		public void AuthRequestToken(string appId)
		{
			var bodyMessage = StsMessageBodyFactory.ForAuthRequestToken(appId);
			SendData(StsMessage.Build("Auth", "RequestToken",
				StsTransactionId,
				bodyMessage,
				StsMessageType.RequestAuthRequestToken));
		}

		/// <summary>
		/// Returns the last token from a RequestToken reply and clears it, so each token is handed
		/// out once; null when none has arrived or it was already taken.
		/// </summary>
		public string PopToken()
		{
			var authToken = _requestedAuthnToken;
			_requestedAuthnToken = null;
			return authToken;
		}

		public void SendIpAuthCode()
		{
			var bodyMessage = StsMessageBodyFactory.ForIpAuthzSendIpAuthCode();
			SendData(StsMessage.Build("IpAuthz", "SendIpAuthCode",
				StsTransactionId,
				bodyMessage,
				StsMessageType.RequestIpAuthzSendAuthCode));
		}

		public void IpAuthzAddIp()
		{
			this.AddIpResult = null;
			var bodyMessage = StsMessageBodyFactory.ForIpAuthzAddIp();
			SendData(StsMessage.Build("IpAuthz", "AddIp",
				StsTransactionId,
				bodyMessage,
				StsMessageType.RequestIpAuthzAddIp));
		}

		/// <summary>
		/// The returned task is completed by OnRequestPushToken through SetTaskResult: with a
		/// PushTokenResult reply on OK, or with an StsErrorMessage reply otherwise. The completion
		/// source is created with WithTimeout using Timeout in milliseconds.
		/// </summary>
		public Task<ReplyMessage> GetPushTokenAsync(PushTokenRequest request)
		{
			var tcs = new TaskCompletionSource<ReplyMessage>().WithTimeout(TimeSpan.FromMilliseconds(Timeout));
			var body = Serialize(request);
			SendData(StsMessage.Build("Push", "RequestDeviceToken", StsTransactionId, body, StsMessageType.RequestPushToken), tcs);
			return tcs.Task;
		}

		/// <summary>
		/// Works like GetPushTokenAsync, completed by OnRefreshDeviceToken with a
		/// RefreshUpdateKeyResult reply.
		/// </summary>
		public Task<ReplyMessage> RefreshUpdateKeyAsync(RefreshUpdateKeyRequest request)
		{
			var tcs = new TaskCompletionSource<ReplyMessage>().WithTimeout(TimeSpan.FromMilliseconds(Timeout));
			var body = Serialize(request);
			SendData(StsMessage.Build("Push", "RefreshDeviceTokens", StsTransactionId, body, StsMessageType.RefreshUpdateKey), tcs);
			return tcs.Task;
		}

		private void RaiseKicked(KickReason reason)
		{
			if (Kicked == null)
				return;

			Kicked(this, reason);
		}

		/// <summary>
		/// Mapping the empty prefix to the empty namespace keeps XmlSerializer from adding its
		/// default namespace declarations; the result is indented XML with no declaration, followed
		/// by a newline.
		/// </summary>
		private static string Serialize<T>(T obj) where T : new()
		{
			var xmlSerializer = new XmlSerializer(typeof(T));
			var ns = new XmlSerializerNamespaces();
			ns.Add(string.Empty, string.Empty);
			using (var stringWriter = new StringWriter())
			using (var writer = XmlWriter.Create(stringWriter, _xmlWriterSettings))
			{
				xmlSerializer.Serialize(writer, obj, ns);
                stringWriter.Write('\n');
				return stringWriter.ToString();
			}
		}

		protected virtual void OnPushMessageReceived(MapPushMessageEventArgs e)
		{
			PushMessageReceived?.Invoke(this, e);
		}

		protected virtual void OnNeedReconnection()
		{
			NeedReconnection?.Invoke(this, null);
		}

		protected virtual void OnNotifyPlayEndedReceived(NotifyPlayEndedEventArgs e)
		{
			NotifyPlayEnded?.Invoke(this, e);
		}

		/// <summary>
		/// The [NcStsSocket] prefix is added only when no props are given.
		/// </summary>
		protected void WriteLog(string message, StringProps props = null, LogType logTypes = LogType.API, string tracker = null)
		{
			var messageTemplate = props != null
				? message
				: $"[NcStsSocket] {message}";

			_logHandler.WriteLog(messageTemplate, props, specificLogTypes: logTypes, tracker: tracker);
		}

		protected void WriteException(Exception exception,
									  string message = null,
									  StringProps props = null,
									  LogType logTypes = LogType.API,
									  string tracker = null)
		{
			// When no message is given, the class name is used as the log key.
			_logHandler.WriteException(exception, key: message ?? nameof(NcStsSocket), strProps: props, specificLogTypes: logTypes, tracker: tracker);
		}
	}

}
