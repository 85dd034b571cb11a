/*
 * Holds the read-only settings for a STOMP connection to Lime: host, login and pass codes, auth
 * value, topic and client id.
 */
using System;

namespace Formula.Services.Lime
{
    public class LimeStompConfig
    {
        public LimeStompConfig(Uri host, string loginCode, string passCode, string auth, string topic, string clientId)
        {
            // ClientId alone may be null; each other argument throws ArgumentNullException when
            // null, though empty strings are accepted.
            ClientId = clientId;
            Host = host ?? throw new ArgumentNullException(nameof(host));
            LoginCode = loginCode ?? throw new ArgumentNullException(nameof(loginCode));
            PassCode = passCode ?? throw new ArgumentNullException(nameof(passCode));
            Auth = auth ?? throw new ArgumentNullException(nameof(auth));
            Topic = topic ?? throw new ArgumentNullException(nameof(topic));
        }

        public string ClientId { get; }
        public Uri Host { get; }
        public string LoginCode { get; }
        public string PassCode { get; }
        public string Auth { get; }
        public string Topic { get; }
    }
}
