using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.Updaters
{
    /// <summary>
    /// Stand-in for the game update server, on 127.0.0.1: serves one game's manifest (its files
    /// in the order of their names), files and service info in the protocol the TinyUpdater.NET
    /// stand-in reads.
    /// </summary>
    internal sealed class UpdateServerStandIn : IDisposable
    {
        private readonly LocalHttpServer _server;
        private readonly string _gameId;

        public UpdateServerStandIn(string gameId)
        {
            _gameId = gameId;
            _server = new LocalHttpServer(Handle);
        }

        public string Address => _server.BaseUri;
        public uint Version { get; set; } = 1;
        /// <summary>The update mode the manifest names (none when 0).</summary>
        public uint Mode { get; set; }
        public string Service { get; set; } = string.Empty;
        public ConcurrentDictionary<string, string> Files { get; } = new ConcurrentDictionary<string, string>();
        /// <summary>While reset, the named file is held back (until set, at the latest on Dispose).</summary>
        public ManualResetEventSlim Held { get; } = new ManualResetEventSlim(true);
        public string HeldFile { get; set; }
        /// <summary>Set once the held file is asked for.</summary>
        public ManualResetEventSlim Asked { get; } = new ManualResetEventSlim();

        private (int, string) Handle(ReceivedRequest request)
        {
            var path = Uri.UnescapeDataString(request.PathAndQuery).Substring(_gameId.Length + 2);
            if (path == "manifest")
                return (200, $"version {Version}\nmode {Mode}\n" + string.Concat(Files.OrderBy(f => f.Key).Select(f => $"file {f.Key} {Encoding.UTF8.GetByteCount(f.Value)} {Md5(f.Value)}\n")));
            if (path == "service")
                return (200, Service);
            if (path == "files/" + HeldFile)
            {
                Asked.Set();
                Held.Wait();
            }
            return path.StartsWith("files/") && Files.TryGetValue(path.Substring(6), out var content) ? (200, content) : (404, string.Empty);
        }

        private static string Md5(string text)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
        }

        public void Dispose()
        {
            Held.Set();
            _server.Dispose();
        }
    }
}
