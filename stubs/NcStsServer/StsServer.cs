// Stand-in for the STS sign-in server that CliGate (NcStsSocket) talks to: listens on 127.0.0.1,
// answers Auth/LoginTokenStart, Auth/TokenKeyData (RSA + AES key exchange, token check),
// Auth/LoginFinish (the user the token names), Auth/RequestToken (a new token for the signed-in
// user), Auth/LogoutMyClient, Push/RequestDeviceToken and Push/RefreshDeviceTokens (device tokens
// kept per user and app under an update key), IP authorization for a signed-in user (SendIpAuthCode
// keeps a six-digit code for the user, the one mailed to them, Auth/VerifySecondaryAuth checks the
// code given, IpAuthz/AddIp adds the IP only once the code was right), RC4-encrypts the session after the key exchange, and can push a
// Presence/UserLogout (kick) notification. Each client connection has its own session, so several
// gates (a main and a sub user's) sign in side by side.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml;
using Formula.Services.Platform.Encrypt;

namespace NcStsServer
{
    public sealed class StsServer : IDisposable
    {
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly RSAParameters _rsa;
        private readonly ConcurrentDictionary<string, User> _users = new ConcurrentDictionary<string, User>();
        private readonly ConcurrentDictionary<string, (User User, string AppId, string Token)> _deviceTokens = new ConcurrentDictionary<string, (User, string, string)>();
        private User _user;
        private bool _ipAuthVerified;
        private NetworkStream _stream;
        private RC4 _sendRc4;
        private RC4 _recvRc4;
        private byte[] _serverRand;
        private byte[] _clientRand;
        private readonly object _sendLock = new object();
        private readonly ConcurrentQueue<StsServer> _connections = new ConcurrentQueue<StsServer>();
        private StsServer _current;

        public StsServer(string validToken, string userId)
        {
            AddUser(validToken, userId, userId, 1);
            using (var rsa = new RSACryptoServiceProvider(1024)) _rsa = rsa.ExportParameters(true);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            Task.Run(AcceptLoopAsync);
        }

        // One client's connection (each gate signs in on its own): the server's users and keys,
        // its own session.
        private StsServer(StsServer server, NetworkStream stream)
        {
            _rsa = server._rsa;
            _users = server._users;
            _deviceTokens = server._deviceTokens;
            IpAuthCodes = server.IpAuthCodes;
            Requests = server.Requests;
            _stream = stream;
        }

        public int Port { get; }

        /// <summary>Every request seen, as "Protocol/Command".</summary>
        public ConcurrentQueue<string> Requests { get; } = new ConcurrentQueue<string>();

        /// <summary>The IP authorization code sent to each user, by user id.</summary>
        public ConcurrentDictionary<string, string> IpAuthCodes { get; } = new ConcurrentDictionary<string, string>();

        /// <summary>A sign-in token that names the user; the user's roles go back in the login reply.</summary>
        public void AddUser(string token, string userId, string loginName, params int[] roles)
        {
            _users[token] = new User { UserId = userId, LoginName = loginName, Roles = roles };
        }

        /// <summary>The kick goes to the connection opened last.</summary>
        public void Kick(int reason)
        {
            var connection = _current ?? this;
            connection.Send($"POST /Presence/UserLogout STS/1.0\r\n", null, $"<Message><UserId>{connection._user?.UserId}</UserId><Reason>{reason}</Reason></Message>\r\n");
        }

        private async Task AcceptLoopAsync()
        {
            while (true)
            {
                TcpClient client;
                try { client = await _listener.AcceptTcpClientAsync().ConfigureAwait(false); }
                catch { return; }
                var connection = _current = new StsServer(this, client.GetStream());
                _connections.Enqueue(connection);
                _ = Task.Run(async () =>
                {
                    try { await connection.ReadLoopAsync(connection._stream).ConfigureAwait(false); } catch { }
                });
            }
        }

        private async Task ReadLoopAsync(NetworkStream stream)
        {
            var text = string.Empty;
            var buffer = new byte[4096];
            while (true)
            {
                var read = await stream.ReadAsync(buffer, 0, buffer.Length).ConfigureAwait(false);
                if (read <= 0) return;
                var bytes = buffer.Take(read).ToArray();
                if (_recvRc4 != null) bytes = _recvRc4.Decrypt(bytes);
                text += Encoding.UTF8.GetString(bytes);
                while (TryTake(ref text, out var header, out var body)) Handle(header, body);
            }
        }

        private static bool TryTake(ref string text, out string header, out string body)
        {
            header = body = null;
            var split = text.IndexOf("\r\n\r\n", StringComparison.Ordinal);
            if (split < 0) return false;
            header = text.Substring(0, split);
            var length = int.Parse(Regex.Match(header, @"l:([0-9]+)").Groups[1].Value);
            var rest = Encoding.UTF8.GetBytes(text.Substring(split + 4));
            if (rest.Length < length) return false;
            body = Encoding.UTF8.GetString(rest, 0, length);
            text = Encoding.UTF8.GetString(rest, length, rest.Length - length);
            return true;
        }

        private void Handle(string header, string body)
        {
            var request = Regex.Match(header, @"POST /([a-zA-Z]+/[a-zA-Z]+) STS");
            var id = Regex.Match(header, @"s:([0-9]+)").Groups[1].Value;
            Requests.Enqueue(request.Groups[1].Value);
            if (_user == null && Regex.IsMatch(request.Groups[1].Value, "^(Push/|IpAuthz/|Auth/RequestToken|Auth/LoginFinish|Auth/VerifySecondaryAuth)"))
            {
                Reply(id, 400, "<Error code=\"20002\" text=\"NotLoggedIn\" />\r\n");
                return;
            }

            switch (request.Groups[1].Value)
            {
                case "Auth/LoginTokenStart":
                    _clientRand = Convert.FromBase64String(Element(body, "ClientRand"));
                    _serverRand = new byte[32];
                    new RNGCryptoServiceProvider().GetBytes(_serverRand);
                    Reply(id, 200, $"<Reply><ServerRand>{Convert.ToBase64String(_serverRand)}</ServerRand><ServerPublicKey>{Convert.ToBase64String(PublicKeyBlob())}</ServerPublicKey></Reply>\r\n");
                    break;
                case "Auth/TokenKeyData":
                    var aesKey = RsaDecrypt(Convert.FromBase64String(Element(body, "EncryptionKey")));
                    var premaster = AesDecrypt(Element(body, "PremasterSecret"), aesKey);
                    var token = Encoding.UTF8.GetString(AesDecrypt(Element(body, "AuthnToken"), aesKey));
                    if (!_users.TryGetValue(token, out _user))
                    {
                        Reply(id, 400, "<Error code=\"20001\" text=\"InvalidToken\" />\r\n");
                        break;
                    }

                    Reply(id, 200, "<Reply></Reply>\r\n");
                    Formula.Security.Utils.CreateRC4EncryptKey(_serverRand, _clientRand, premaster, out var serverKey, out var clientKey);
                    _sendRc4 = new RC4(serverKey);
                    _recvRc4 = new RC4(clientKey);
                    break;
                case "Auth/LoginFinish":
                    var roles = string.Concat(_user.Roles.Select(r => $"<Role>{r}</Role>"));
                    Reply(id, 200, $"<Reply><LoginName>{_user.LoginName}</LoginName><Session>{Guid.NewGuid()}</Session><UserCenter>1</UserCenter><Roles>{roles}</Roles><UserId>{_user.UserId}</UserId><UserName>{_user.LoginName}</UserName></Reply>\r\n");
                    break;
                case "Auth/RequestToken":
                    var appToken = Guid.NewGuid().ToString("N");
                    _users[appToken] = _user;
                    Reply(id, 200, $"<Reply><AuthnToken>{appToken}</AuthnToken></Reply>\r\n");
                    break;
                case "Push/RequestDeviceToken":
                    var appId = Element(body, "AppId");
                    var key = Element(body, "UpdateKey");
                    if (string.IsNullOrEmpty(key) || !_deviceTokens.TryGetValue(key, out var device) || device.User != _user || device.AppId != appId)
                    {
                        key = Guid.NewGuid().ToString("N");
                        _deviceTokens[key] = device = (_user, appId, Guid.NewGuid().ToString("N"));
                    }

                    Reply(id, 200, $"<Reply><Token>{device.Token}</Token><UpdateKey>{key}</UpdateKey></Reply>\r\n");
                    break;
                case "Push/RefreshDeviceTokens":
                    if (!_deviceTokens.TryRemove(Element(body, "UpdateKey") ?? string.Empty, out var refreshed))
                    {
                        Reply(id, 400, "<Error code=\"20003\" text=\"UnknownUpdateKey\" />\r\n");
                        break;
                    }

                    var newKey = Guid.NewGuid().ToString("N");
                    _deviceTokens[newKey] = refreshed;
                    Reply(id, 200, $"<Reply><UpdateKey>{newKey}</UpdateKey></Reply>\r\n");
                    break;
                case "Auth/LogoutMyClient":
                    _user = null;
                    Reply(id, 200, "<Reply></Reply>\r\n");
                    break;
                case "IpAuthz/SendIpAuthCode":
                    IpAuthCodes[_user.UserId] = new Random().Next(1000000).ToString("D6");
                    _ipAuthVerified = false;
                    Reply(id, 200, "<Reply></Reply>\r\n");
                    break;
                case "Auth/VerifySecondaryAuth":
                    _ipAuthVerified = IpAuthCodes.TryGetValue(_user.UserId, out var code) && code == Element(body, "Value");
                    Reply(id, _ipAuthVerified ? 200 : 400, _ipAuthVerified ? "<Reply></Reply>\r\n" : "<Error code=\"20004\" text=\"InvalidAuthCode\" />\r\n");
                    break;
                case "IpAuthz/AddIp":
                    if (!_ipAuthVerified || !IpAuthCodes.TryRemove(_user.UserId, out _))
                    {
                        Reply(id, 400, "<Error code=\"20005\" text=\"IpNotAuthorized\" />\r\n");
                        break;
                    }

                    _ipAuthVerified = false;
                    Reply(id, 200, "<Reply></Reply>\r\n");
                    break;
                case "Sts/Ping":
                    Reply(id, 200, "<Reply></Reply>\r\n");
                    break;
            }
        }

        private void Reply(string id, int status, string body)
        {
            Send($"STS/1.0 {status} {(status == 200 ? "OK" : "Error")}\r\n", id, body);
        }

        private void Send(string firstLine, string id, string body)
        {
            var message = firstLine + (string.IsNullOrEmpty(id) ? string.Empty : $"s:{id}R\r\n") + $"l:{Encoding.UTF8.GetByteCount(body)}\r\n\r\n" + body;
            var bytes = Encoding.UTF8.GetBytes(message);
            lock (_sendLock)
            {
                if (_sendRc4 != null) bytes = _sendRc4.Encrypt(bytes);
                _stream.Write(bytes, 0, bytes.Length);
            }
        }

        private static string Element(string xml, string name)
        {
            var doc = new XmlDocument { XmlResolver = null };
            doc.LoadXml(xml);
            return doc.DocumentElement[name]?.InnerText;
        }

        // [exponent length][exponent][modulus length][modulus], numbers little-endian, as the client reads it.
        private byte[] PublicKeyBlob()
        {
            var e = Enumerable.Reverse(_rsa.Exponent).ToArray();
            var n = Enumerable.Reverse(_rsa.Modulus).ToArray();
            return BitConverter.GetBytes(e.Length).Concat(e).Concat(BitConverter.GetBytes(n.Length)).Concat(n).ToArray();
        }

        private byte[] RsaDecrypt(byte[] cipher)
        {
            BigInteger Le(byte[] le) => new BigInteger(le.Concat(new byte[] { 0 }).ToArray());
            var m = BigInteger.ModPow(Le(cipher), Le(Enumerable.Reverse(_rsa.D).ToArray()), Le(Enumerable.Reverse(_rsa.Modulus).ToArray())).ToByteArray();
            var key = new byte[32];
            Array.Copy(m, key, Math.Min(32, m.Length));
            return key;
        }

        private static byte[] AesDecrypt(string base64, byte[] key)
        {
            using (var aes = new RijndaelManaged { KeySize = 256, BlockSize = 128, Mode = CipherMode.CBC, Padding = PaddingMode.PKCS7, Key = key, IV = new byte[16] })
            using (var decryptor = aes.CreateDecryptor())
            {
                var data = Convert.FromBase64String(base64);
                return decryptor.TransformFinalBlock(data, 0, data.Length);
            }
        }

        private sealed class User
        {
            public string UserId;
            public string LoginName;
            public int[] Roles;
        }

        public void Dispose()
        {
            try { _listener.Stop(); _stream?.Dispose(); } catch { }
            foreach (var connection in _connections) connection.Dispose();
        }
    }
}
