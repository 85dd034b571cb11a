using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Formula.Core.Browsers;
using Formula.Core.Extensions;
using Formula.Services.ThirdPartySignIn;
using Formula.Services.ThirdPartySignIn.Data;
using Org.BouncyCastle.Crypto.Encodings;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Security;
using Xunit;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.ThirdPartySignIn
{
    /// <summary>
    /// Sign-in against a stand-in of the third-party web server on 127.0.0.1. No browser is found
    /// here, so every run ends on the Internet Explorer fallback.
    /// </summary>
    public class ThirdPartySignInProviderTests
    {
        private const string TicketPath = "/google/login/authntoken";

        private static string Encrypt(string publicKey, string text)
        {
            var engine = new Pkcs1Encoding(new RsaEngine());
            engine.Init(true, PublicKeyFactory.CreateKey(Convert.FromBase64String(publicKey)));
            var bytes = Encoding.UTF8.GetBytes(text);
            return Convert.ToBase64String(engine.ProcessBlock(bytes, 0, bytes.Length)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        /// <summary>
        /// Answers the ticket request with the state it was sent (or the given state), then answers
        /// each poll with the next entry of polls.
        /// </summary>
        private static LocalHttpServer Server(Func<string, (int, string)>[] polls, string state = null, (int, string)? ticketAnswer = null)
        {
            string key = null;
            var poll = 0;
            return new LocalHttpServer(r =>
            {
                if (r.PathAndQuery == TicketPath)
                {
                    var form = HttpUtility.ParseQueryString(r.Body);
                    key = form["key"];
                    return ticketAnswer ?? (200, $"{{\"ticket_id\":\"T1\",\"state\":\"{state ?? form["state"]}\"}}");
                }

                return polls[Math.Min(poll++, polls.Length - 1)](key);
            });
        }

        private static ThirdPartySignInProvider Provider(LocalHttpServer server, List<IDictionary<string, string>> opened = null) =>
            new ThirdPartySignInProvider(server.BaseUri, "app-1", ThirdPartyKind.Google, Rectangle.Empty,
                onBrowserOpen: d => opened?.Add(d), browserPriority: new List<ExternalBrowserKind> { ExternalBrowserKind.Default });

        private static readonly Func<string, (int, string)> Pending = _ => (400, "{\"error\":0}");

        [Fact]
        public async Task Sign_in_polls_until_the_token_arrives_and_decrypts_it()
        {
            var opened = new List<IDictionary<string, string>>();
            using (var server = Server(new[]
            {
                Pending,
                _ => (200, "{\"success\":false}"),
                key => (200, $"{{\"success\":true,\"encrypted_data\":[\"{Encrypt(key, "tok-")}\",\"{Encrypt(key, "en42")}\"]}}")
            }))
            using (var provider = Provider(server, opened))
            {
                var result = await provider.SignInAsync(CancellationToken.None).WithTimeout(TimeSpan.FromSeconds(20));

                Assert.True(result.IsSuccess);
                Assert.Equal("tok-en42", result.AuthToken);
                Assert.Equal("T1", provider.TicketId);
                Assert.Equal(ExternalBrowserKind.Error_InternetExplorer, result.SelectedBrowser);
                Assert.Equal(2, opened.Count);
                Assert.Equal("False", opened[0]["IsOpen"]);
                var ticket = HttpUtility.ParseQueryString(server.Requests.First().Body);
                Assert.Equal("app-1", ticket["app_id"]);
                Assert.NotNull(ticket["custom_params"]);
                Assert.Contains(server.Requests, r => r.PathAndQuery == TicketPath + "/result?ticket_id=T1");
            }
        }

        [Fact]
        public async Task Polling_that_never_completes_ends_when_the_caller_cancels()
        {
            using (var cts = new CancellationTokenSource())
            using (var server = Server(new Func<string, (int, string)>[] { key => { cts.Cancel(); return Pending(key); } }))
            using (var provider = Provider(server))
            {
                var task = provider.SignInAsync(cts.Token);

                // The bound is checked apart: WithTimeout's own timeout is an OperationCanceledException too.
                Assert.Same(task, await Task.WhenAny(task, Task.Delay(TimeSpan.FromSeconds(20))));
                await Assert.ThrowsAnyAsync<OperationCanceledException>(() => task);
                Assert.True(server.Requests.Count >= 2);
            }
        }

        [Fact]
        public async Task Server_errors_end_the_sign_in_with_their_code()
        {
            // A refused ticket request: no browser, no polling.
            var opened = new List<IDictionary<string, string>>();
            using (var server = Server(new[] { Pending }, ticketAnswer: (400, "{\"error\":1001,\"error_msg\":\"bad app\"}")))
            using (var provider = Provider(server, opened))
            {
                var result = await provider.SignInAsync(CancellationToken.None);

                Assert.False(result.IsSuccess);
                Assert.Equal(1001, result.ErrorCode);
                Assert.Equal("bad app", result.ErrorMsg);
                Assert.Empty(opened);
                Assert.Single(server.Requests);
            }

            // An error code other than 0 while polling.
            using (var server = Server(new Func<string, (int, string)>[] { _ => (403, "{\"error\":2002,\"error_msg\":\"expired\"}") }))
            using (var provider = Provider(server))
            {
                var result = await provider.SignInAsync(CancellationToken.None).WithTimeout(TimeSpan.FromSeconds(20));

                Assert.Equal(2002, result.ErrorCode);
                Assert.Equal("expired", result.ErrorMsg);
            }
        }

        [Fact]
        public async Task A_ticket_with_another_state_or_a_token_that_does_not_decrypt_fails_with_code_0()
        {
            using (var server = Server(new[] { Pending }, state: "other"))
            using (var provider = Provider(server))
            {
                var result = await provider.SignInAsync(CancellationToken.None);

                Assert.Equal("Mismatch the state", result.ErrorMsg);
                Assert.Single(server.Requests);
            }

            using (var server = Server(new Func<string, (int, string)>[] { _ => (200, "{\"success\":true,\"encrypted_data\":[\"AAAA\"]}") }))
            using (var provider = Provider(server))
            {
                var result = await provider.SignInAsync(CancellationToken.None).WithTimeout(TimeSpan.FromSeconds(20));

                Assert.False(result.IsSuccess);
                Assert.Equal(0, result.ErrorCode);
                Assert.Null(result.AuthToken);
            }
        }
    }
}
