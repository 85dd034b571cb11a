using DotNetty.Codecs.Http;
using DotNetty.Codecs.Http.WebSockets;
using DotNetty.Codecs.Stomp;
using DotNetty.Handlers.Timeout;
using DotNetty.Handlers.Tls;
using DotNetty.Transport.Bootstrapping;
using DotNetty.Transport.Channels;
using DotNetty.Transport.Channels.Sockets;
using Formula.Services.Lime.Handlers;
using System;
using System.Threading.Tasks;
using YetiAgentRemote.NetStandard;

namespace Formula.Services.Lime
{
    /// <summary>
    /// STOMP over WebSocket on DotNetty. The pipeline runs the WebSocket handshake, turns text
    /// frames into STOMP frames and back, keeps an "idle" slot that StompClientHandler arms for the
    /// heart-beat once CONNECTED arrives, and ends in StompClientHandler, whose events it passes on.
    /// </summary>
    public class LimeClient : ILimeClient
    {
        private const int MaxContentLength = 65536;
        private readonly IEventLoopGroup _group = new MultithreadEventLoopGroup(1);
        private IChannel _channel;

        public event EventHandler<LimeStompConfigEventArgs> Disconnected;
        public event EventHandler<ExceptionEventArgs> ErrorReceived;
        public event EventHandler<MessageEventArgs> MessageReceived;

        public bool IsConnected => _channel?.Active == true;

        public LimeStompConfig Config { get; private set; }

        public async Task ConnectAsync(LimeStompConfig config)
        {
            Config = config ?? throw new ArgumentNullException(nameof(config));

            var host = config.Host;
            var handshaker = WebSocketClientHandshakerFactory.NewHandshaker(host, WebSocketVersion.V13, null, true, new DefaultHttpHeaders());
            var webSocketHandler = new WebSocketClientHandler(handshaker);
            var stompHandler = new StompClientHandler(config);
            stompHandler.ErrorRecieved += (sender, e) => ErrorReceived?.Invoke(this, e);
            stompHandler.MessageReceived += (sender, e) => MessageReceived?.Invoke(this, e);
            stompHandler.Disconnected += (sender, e) => Disconnected?.Invoke(this, e);

            var secure = string.Equals(host.Scheme, "wss", StringComparison.OrdinalIgnoreCase);
            var bootstrap = new Bootstrap()
                .Group(_group)
                .Channel<TcpSocketChannel>()
                .Option(ChannelOption.TcpNodelay, true)
                .Handler(new ActionChannelInitializer<ISocketChannel>(ch =>
                {
                    var pipeline = ch.Pipeline;
                    if (secure)
                    {
                        pipeline.AddLast(TlsHandler.Client(host.Host));
                    }

                    pipeline.AddLast(
                        new HttpClientCodec(),
                        new HttpObjectAggregator(MaxContentLength),
                        webSocketHandler,
                        new StompWebSocketDecoder(),
                        new StompSubFrameDecoder(),
                        new StompSubFrameAggregator(MaxContentLength),
                        new StompWebSocketEncoder());
                    pipeline.AddLast("idle", new IdleStateHandler(0, 0, 0));
                    pipeline.AddLast(new HeartBeatClientHandler(), stompHandler);
                }));

            _channel = await bootstrap.ConnectAsync(host.Host, host.Port).ConfigureAwait(false);
            await webSocketHandler.HandshakeCompletion.ConfigureAwait(false);
            await stompHandler.AuthenticateAsync(_channel).ConfigureAwait(false);
        }

        public async Task DisconnectAsync()
        {
            if (_channel != null)
            {
                await _channel.CloseAsync().ConfigureAwait(false);
            }
        }

        public void Dispose()
        {
            _channel?.CloseAsync();
            _group.ShutdownGracefullyAsync(TimeSpan.FromMilliseconds(100), TimeSpan.FromSeconds(1));
        }
    }
}
