/*
 * Runs the STOMP session over an already connected channel. AuthenticateAsync sends CONNECT and
 * returns a task that ChannelRead0 completes on CONNECTED, after subscribing to the configured
 * topic, or fails on ERROR. Each later MESSAGE frame is parsed as JSON, its method is mapped
 * through a fixed table, and its body is deserialized into a detail class; the result is raised
 * through MessageReceived only for a selected receiver. Failures surface through ErrorRecieved.
 * Disconnected fires at most once per AuthenticateAsync call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using DotNetty.Buffers;
using DotNetty.Codecs.Stomp;
using DotNetty.Common.Concurrency;
using DotNetty.Common.Utilities;
using DotNetty.Handlers.Timeout;
using DotNetty.Transport.Channels;
using Formula.Core.Extensions;
using Formula.Services.Lime.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using YetiAgentRemote.NetStandard;

namespace Formula.Services.Lime.Handlers
{
    public class StompClientHandler : SimpleChannelInboundHandler<IStompFrame>
    {
        private const int TimeoutSeconds = 5;
        /// <summary>
        /// Maps upper-cased method strings to LimePushMethod. Lookup upper-cases its input, so
        /// every key must be upper case. Several keys share one value: ACTIVATE and
        /// /CHAT/SENDMESSAGE both give ChatMessage.
        /// </summary>
        private static readonly IDictionary<string, LimePushMethod> _pushMethodMap;
        private readonly LimeStompConfig _config;
        private readonly JsonSerializerSettings _settings;
        /// <summary>
        /// Completed by ChannelRead0 on CONNECTED or failed on ERROR; each AuthenticateAsync call
        /// replaces it.
        /// </summary>
        private TaskCompletionSource _subscribeTaskSource;
        /// <summary>
        /// Lets CloseAsync and ChannelInactive together raise Disconnected only once;
        /// AuthenticateAsync resets it.
        /// </summary>
        private bool _disconnectedRaised;

        static StompClientHandler()
        {
            // Dictionary.Add throws on a repeated key, so a duplicate entry here would make type
            // initialization fail.
            _pushMethodMap = new Dictionary<string, LimePushMethod>();
            _pushMethodMap.Add("/CHAT/DEPORT",          LimePushMethod.ChatDeport);
            _pushMethodMap.Add("/CHAT/INVITE",          LimePushMethod.ChatInvite);
            _pushMethodMap.Add("/CHAT/SENDMESSAGE",     LimePushMethod.ChatMessage);
            _pushMethodMap.Add("ACTIVATE",              LimePushMethod.ChatMessage);
            _pushMethodMap.Add("ARTICLE_COMMENT",       LimePushMethod.ArticleComment);
            _pushMethodMap.Add("ARTICLE_LIKE",          LimePushMethod.ArticleLike);
            _pushMethodMap.Add("COUPON",                LimePushMethod.Coupon);
            _pushMethodMap.Add("/CHAT/EXTERNAL/SENDTIMER",          LimePushMethod.ChatTimer);
            _pushMethodMap.Add("GUILD_INVITE_TARGET",               LimePushMethod.GuildInvite);
            _pushMethodMap.Add("GUILD_INVITE_ACCEPT_SOURCE",        LimePushMethod.GuildInvite);
            _pushMethodMap.Add("/CHAT/EXTERNAL/SENDMESSAGETIMER",   LimePushMethod.ChatMessageTimer);
        }

        public StompClientHandler(LimeStompConfig config)
        {
            _config = config ?? throw new ArgumentNullException(nameof(config));
            _settings = new JsonSerializerSettings { ContractResolver = new CamelCasePropertyNamesContractResolver() };
        }

        public IChannel Channel { get; private set; }

        public event EventHandler<ExceptionEventArgs> ErrorRecieved;
        public event EventHandler<MessageEventArgs> MessageReceived;
        public event EventHandler<LimeStompConfigEventArgs> Disconnected;

        /// <summary>
        /// Must run before frames are read, because ChannelRead0 uses the Channel and task source
        /// set here. The heart-beat header asks for 10000 ms in each direction, which matches the
        /// 10-second idle handler installed on CONNECTED.
        /// </summary>
        public Task AuthenticateAsync(IChannel ch)
        {
            Channel = ch ?? throw new ArgumentNullException(nameof(ch));
            _disconnectedRaised = false;

            var stompFrame = new DefaultStompFrame(StompCommand.Connect);
            stompFrame.Headers.Set(StompHeaderNames.AcceptVersion,  new AsciiString("1.0,1.1,1.2"));
            stompFrame.Headers.Set(StompHeaderNames.Login,          new AsciiString(_config.LoginCode));
            stompFrame.Headers.Set(StompHeaderNames.PassCode,       new AsciiString(_config.PassCode));
            stompFrame.Headers.Set(StompHeaderNames.Id,             new AsciiString(_config.ClientId));
            stompFrame.Headers.Set(StompHeaderNames.HeartBeat,      new AsciiString("10000,10000"));
            stompFrame.Headers.Set(new AsciiString("Authorization"), new AsciiString(_config.Auth));
            
            // The write is not awaited, so its outcome does not affect the returned task, which
            // goes through WithTimeout with TimeoutSeconds (5).
            ch.WriteAndFlushAsync(stompFrame);

            _subscribeTaskSource = new TaskCompletionSource();
            return _subscribeTaskSource.Task.WithTimeout(TimeSpan.FromSeconds(TimeoutSeconds));
        }

        protected override void ChannelRead0(IChannelHandlerContext ctx, IStompFrame msg)
        {
            switch (msg.Command)
            {
                case StompCommand.Connected:
                {
                    // Subscribe
                    var stompFrame = new DefaultStompFrame(StompCommand.Subscribe);
                    stompFrame.Headers.Set(StompHeaderNames.Destination,    new AsciiString(_config.Topic));
                    stompFrame.Headers.Set(StompHeaderNames.Id,             new AsciiString(_config.ClientId));
                    ctx.WriteAndFlushAsync(stompFrame);

                    // Replace requires a handler named idle to be in the pipeline already; the new
                    // one reports reader and writer idleness after 10 seconds each, and its 0
                    // turns off the all-idle check.
                    Channel.Pipeline.Replace("idle", "idle", new IdleStateHandler(10, 10, 0));

                    // TryComplete leaves an already finished task alone, so a repeated CONNECTED
                    // frame has no further effect on it.
                    _subscribeTaskSource.TryComplete();
                    break;
                }

                case StompCommand.Message:
                    DispatchMessage(msg);
                    break;

                case StompCommand.Error:
                    // An ERROR before CONNECTED fails the task returned by AuthenticateAsync;
                    // after CONNECTED this call does nothing, because the task is already
                    // complete.
                    _subscribeTaskSource.TrySetException(new LimeStompException(msg));
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Picks the field that holds the method: eventType for events, notiType for notifications,
        /// and method for any other type. A missing field yields null, the ToString call then
        /// throws, and DispatchMessage catches it.
        /// </summary>
        private static string GetPushMethod(LimePushMessageType messageType, JObject jsonObject) =>
            messageType switch
            {
                LimePushMessageType.Event   => jsonObject["eventType"].ToString(),
                LimePushMessageType.Noti    => jsonObject["notiType"].ToString(),

                _ => jsonObject["method"].ToString()
            };

        private static bool TryGetLimeMethod(string method, out LimePushMethod pushMethod)
        {
            if (string.IsNullOrEmpty(method))
            {
                pushMethod = LimePushMethod.None;
                return false;
            }

            // Null or empty input gives None and false; otherwise the input is upper-cased, so
            // /chat/sendMessage finds /CHAT/SENDMESSAGE, and unmapped methods return false.
            return _pushMethodMap.TryGetValue(method.ToUpper(), out pushMethod);
        }

        /// <summary>
        /// Reads the whole body as UTF-8 JSON such as
        /// {"tid":"t1","type":"message","method":"/chat/sendmessage","jsonData":{...}}. It parses
        /// type without regard to case, maps the method, and deserializes jsonData. Frames with an
        /// unmapped method, or with a receiver that is missing or not selected, are dropped and
        /// raise no event.
        /// </summary>
        private void DispatchMessage(IByteBufferHolder msg)
        {
            if (msg.Content.ReadableBytes == 0)
                return;

            // ReadString advances the reader index, so the frame body is consumed here.
            var json = msg.Content.ReadString(msg.Content.ReadableBytes, Encoding.UTF8);
            if (string.IsNullOrEmpty(json))
                return;

            try
            {
                var jsonObject      = JObject.Parse(json);
                var transactionId   = jsonObject["tid"];
                // Enum.Parse throws on an unknown type name; that throw and any null dereference
                // from a missing field land in the catch below as an ErrorRecieved event.
                var eventType       = (LimePushMessageType)Enum.Parse(typeof(LimePushMessageType), jsonObject["type"].ToString(), true);
                var method          = GetPushMethod(eventType, jsonObject);
                var body            = jsonObject["jsonData"];

                if (TryGetLimeMethod(method, out var pushMethod))
                {
                    var content = ParseContent(transactionId.ToString(), eventType, pushMethod, body.ToString());
                    // All three detail classes derive from LimePushDetail, so the type test passes
                    // for any non-null payload; a null receiver counts as not selected.
                    if (content.Details is LimePushDetail detail && detail.Receiver?.Selected is true)
                    {
                        OnMessageReceived(new MessageEventArgs(content));
                    }
                }
            }
            catch (Exception e)
            {
                OnErrorRecieved(new ExceptionEventArgs(e));
            }
        }

        /// <summary>
        /// Picks the detail class by type: Message gives LimeMessageDetail, Event gives
        /// LimeEventDetail, and any other type, notifications included, falls to LimeNotiDetail;
        /// all use the camel-case settings.
        /// </summary>
        private LimePushMessage ParseContent(string tid, LimePushMessageType type, LimePushMethod method, string body)
        {
            object content;

            switch (type)
            {
            case LimePushMessageType.Message:
                content = JsonConvert.DeserializeObject<LimeMessageDetail>(body, _settings);
                break;

            case LimePushMessageType.Event:
                content = JsonConvert.DeserializeObject<LimeEventDetail>(body, _settings);
                break;

            default:
                content = JsonConvert.DeserializeObject<LimeNotiDetail>(body, _settings);
                break;
            }

            return new LimePushMessage(tid, type, method, content);
        }

        /// <summary>
        /// Reports the exception, then closes the whole channel instead of only this context.
        /// </summary>
        public override void ExceptionCaught(IChannelHandlerContext ctx, Exception exception)
        {
            OnErrorRecieved(new ExceptionEventArgs(exception));
            ctx.Channel.CloseAsync();
        }

        protected virtual void OnErrorRecieved(ExceptionEventArgs e) => ErrorRecieved?.Invoke(this, e);

        protected virtual void OnMessageReceived(MessageEventArgs e) => MessageReceived?.Invoke(this, e);

        /// <summary>
        /// Runs when an outbound close passes this handler, and raises Disconnected before the
        /// close goes on.
        /// </summary>
        public override Task CloseAsync(IChannelHandlerContext context)
        {
            RaiseDisconnectedOnce();

            return base.CloseAsync(context);
        }

        /// <summary>
        /// Raises Disconnected when the connection goes away without a close passing this handler.
        /// </summary>
        public override void ChannelInactive(IChannelHandlerContext context)
        {
            RaiseDisconnectedOnce();

            base.ChannelInactive(context);
        }

        /// <summary>
        /// The first call after AuthenticateAsync raises Disconnected with the config; later calls
        /// do nothing until the next AuthenticateAsync.
        /// </summary>
        private void RaiseDisconnectedOnce()
        {
            if (_disconnectedRaised)
                return;

            _disconnectedRaised = true;
            OnDisconnected(_config);
        }

        protected virtual void OnDisconnected(LimeStompConfig config) => Disconnected?.Invoke(this, new LimeStompConfigEventArgs(config));
    }
}
