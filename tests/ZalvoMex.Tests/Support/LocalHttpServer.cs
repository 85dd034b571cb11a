using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace ZalvoMex.Tests.Support
{
    /// <summary>
    /// A request the local server received: method, path with query, headers and body.
    /// </summary>
    public class ReceivedRequest
    {
        public string Method { get; set; }
        public string PathAndQuery { get; set; }
        public WebHeaderCollection Headers { get; set; }
        public string Body { get; set; }
    }

    /// <summary>
    /// An HttpListener on 127.0.0.1 and a free port; each request is answered by the handler the test gives.
    /// </summary>
    public sealed class LocalHttpServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Func<ReceivedRequest, (int status, string body)> _handler;

        public LocalHttpServer(Func<ReceivedRequest, (int status, string body)> handler)
        {
            _handler = handler;
            Port = FreePort();
            BaseUri = $"http://127.0.0.1:{Port}";
            _listener.Prefixes.Add(BaseUri + "/");
            _listener.Start();
            Task.Run(LoopAsync);
        }

        public int Port { get; }
        public string BaseUri { get; }
        public ConcurrentQueue<ReceivedRequest> Requests { get; } = new ConcurrentQueue<ReceivedRequest>();
        /// <summary>Headers added to every response.</summary>
        public WebHeaderCollection ResponseHeaders { get; } = new WebHeaderCollection();

        public static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private async Task LoopAsync()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = await _listener.GetContextAsync().ConfigureAwait(false); }
                catch { return; }
                string body;
                using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
                var req = new ReceivedRequest { Method = ctx.Request.HttpMethod, PathAndQuery = ctx.Request.Url.PathAndQuery, Headers = (WebHeaderCollection)ctx.Request.Headers, Body = body };
                Requests.Enqueue(req);
                var (status, text) = _handler(req);
                var bytes = Encoding.UTF8.GetBytes(text ?? string.Empty);
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = "application/json";
                ctx.Response.Headers.Add(ResponseHeaders);
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        public void Dispose()
        {
            try { _listener.Stop(); _listener.Close(); } catch { }
        }
    }
}
