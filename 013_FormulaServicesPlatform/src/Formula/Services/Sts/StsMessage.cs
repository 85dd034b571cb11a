/*
 * Builds, parses and serializes STS messages: text frames made of header lines, a blank line and
 * an XML body. Outgoing messages come from Build, whose constructor writes the request line and
 * the s:, l: and optional t: headers; ToSerialize joins headers and body. Incoming frames come
 * through Load with the header and body already split. A reply is typed through its transaction id
 * in requestedQueue, while a request line from the server is mapped to a notification type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Formula.Services.Sts;

namespace Formula.Services.Sts
{
    public sealed class StsMessage : IStsMessage
    {
        private readonly string _command = string.Empty;
        private readonly string _method = "POST";
        private readonly string _protocol = string.Empty;
        private readonly string _version = "STS/1.0";
        private static readonly Dictionary<string, StsMessageType> _notifications;
        private static readonly Regex _replyUriPattern;
        private static readonly Regex _requestUriPattern;

        /// <summary>
        /// Maps the protocol/command pairs of server-sent requests to notification types; pairs not
        /// listed become StsMessageType.None.
        /// </summary>
        static StsMessage()
        {
            _notifications = new Dictionary<string, StsMessageType>
            {
                {"Channel/UserInfo", StsMessageType.NotificationUserInfo},
                {"Channel/ChannelInfo", StsMessageType.NotificationChannelInfo},
                {"Channel/Talk", StsMessageType.NotificationTalk},
                {"Channel/Whisper", StsMessageType.NotificationWhisper},
                {"Channel/Invited", StsMessageType.NotificationInvited},
                {"Presence/UserInfo", StsMessageType.NotificationPresenceUserInfo},
                {"Presence/Message", StsMessageType.NotificationPresenceNoticeMessage},
                {"Presence/UserLogout", StsMessageType.NotificationPresenceUserLogout},
                {"Channel/GeneralWhisper", StsMessageType.NotificationGeneralWhisper},
                {"Channel/Announce", StsMessageType.NotificationAnnounceMessage},
                {"Push/Message", StsMessageType.NotificationPushMessage}
            };

            // The reply pattern captures the status number and description from a line like
            // "STS/1.0 200 OK". The request pattern captures protocol and command from "POST
            // /Presence/UserLogout STS/1.0".
            _replyUriPattern = new Regex(@"STS/[.0-9]+ ([0-9]+) ([a-zA-Z]+)", RegexOptions.Compiled);
            _requestUriPattern = new Regex(@"POST /([a-zA-Z]+)/([a-zA-Z]+) STS/[.0-9]+", RegexOptions.Compiled);
        }

        private StsMessage(string[] messageChunks, ref Dictionary<long, StsMessageContext> requestedQueue)
        {
            // Anything other than exactly a header and a body leaves every property at its
            // default, with Headers null.
            if (messageChunks == null || messageChunks.Length != 2)
            {
                return;
            }

            Headers = messageChunks[0];
            Body = messageChunks[1];

            var replyUriMatch = _replyUriPattern.Match(Headers);
            var requestUriMatch = _requestUriPattern.Match(Headers);

            if (replyUriMatch.Success)
            {
                // digest sts reply.
                StatusCode = (StsStatusCode)int.Parse(replyUriMatch.Groups[1].ToString());
                StatusDescription = replyUriMatch.Groups[2].ToString();
                // The s: header carries the transaction id, then R or r, then an optional phase
                // digit. "s:12R" sets TransactionId 12 and IsCompleted; "s:12r2" sets
                // TransactionPhase 2; "s:12r" sets neither.
                var tRegexp = new Regex("s:([0-9]+)(R|r)([0-9]?)");
                var tMatch = tRegexp.Match(Headers);
                if (tMatch.Success)
                {
                    // The id is then looked up in requestedQueue, whose indexer throws
                    // KeyNotFoundException for an id with no pending request; StsMessageDispatcher
                    // catches that and holds the frame back.
                    TransactionId = int.Parse(tMatch.Groups[1].ToString());
                    // resolve the message type corresponds to the transactionId in the request queue.
                    var correspondingContext = requestedQueue[TransactionId.Value];
                    MessageType = correspondingContext.MessageType;
                    if (tMatch.Groups[2].ToString() == "R")
                    {
                        IsCompleted = true;
                    }
                    else if (tMatch.Groups[2].ToString() == "r" && tMatch.Groups[3].Length > 0)
                    {
                        TransactionPhase = int.Parse(tMatch.Groups[3].ToString());
                    }
                }
            }
            else if (requestUriMatch.Success)
            {
                // Example: "POST /Channel/Talk STS/1.0" gives "Channel/Talk", and hence
                // NotificationTalk.
                var uri = string.Format("{0}/{1}", requestUriMatch.Groups[1], requestUriMatch.Groups[2]);
                MessageType = _notifications.ContainsKey(uri) ? _notifications[uri] : StsMessageType.None;
            }
        }

        /// <summary>
        /// TransactionId and MessageType are set before SetHeader because the s: line depends on
        /// the id.
        /// </summary>
        private StsMessage(string protocol, string command, long? transactionId, string body,
            string toHeader = null, StsMessageType? messageType = null)
        {
            _protocol = protocol;
            _command = command;
            Body = body;
            if (messageType.HasValue)
            {
                MessageType = messageType.Value;
            }
            if (transactionId.HasValue)
            {
                TransactionId = transactionId;
            }
            SetHeader(body, toHeader);
        }

        public string Headers { get; set; }
        public StsMessageType MessageType { get; set; }
        public long? TransactionId { get; set; }
        public string Body { get; set; }
        public int BodyLength { get; set; }
        public bool IsCompleted { get; set; }
        public StsStatusCode StatusCode { get; set; }
        public string StatusDescription { get; set; }
        public int TransactionPhase { get; set; }

        /// <summary>
        /// Returns the part before the blank line, or an empty string when the text does not split
        /// into exactly two parts, for instance when the body itself contains "\r\n\r\n".
        /// </summary>
        public static string GetHeader(string stsMessage)
        {
            var parsed = Regex.Split(stsMessage, "\r\n\r\n");
            if (parsed.Length != 2)
            {
                return string.Empty;
            }
            return parsed[0];
        }

        public static string GetBody(string stsMessage)
        {
            var parsed = Regex.Split(stsMessage, "\r\n\r\n");
            if (parsed.Length != 2)
            {
                return string.Empty;
            }
            return parsed[1];
        }

        /// <summary>
        /// Returns the number after the first "l:", or 0 when there is none; int.Parse throws
        /// OverflowException for digits beyond int.MaxValue.
        /// </summary>
        public static int GetExpectedBodyLength(string stsMessage)
        {
            var bodyLength = 0;
            var lengthRegexp = new Regex("l:([0-9]+)");
            var lengthMatch = lengthRegexp.Match(stsMessage);
            if (lengthMatch.Success)
            {
                bodyLength = int.Parse(lengthMatch.Groups[1].ToString());
            }
            return bodyLength;
        }

        /// <summary>
        /// requestedQueue is checked here because the constructor indexes it whenever a reply
        /// carries an s: header.
        /// </summary>
        public static StsMessage Load(string[] chunks, Dictionary<long, StsMessageContext> requestedQueue)
        {
            if (requestedQueue == null)
            {
                throw new ArgumentNullException("requestedQueue");
            }

            return new StsMessage(chunks, ref requestedQueue);
        }

        /// <summary>
        /// Make a new exact copy of the message.
        /// </summary>
        public static StsMessage Build(StsMessage message)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }
            // The headers are regenerated from the copied fields, not copied.
            return Build(message._protocol, message._command, message.TransactionId,
                message.Body, message.MessageType);
        }

        public static StsMessage Build(string protocol, string command, long? transactionId, string body,
            StsMessageType? messageType = null, string toHeader = null)
        {
            return new StsMessage(protocol, command, transactionId, body, toHeader, messageType);
        }

        /// <summary>
        /// Copies the request. When an errorMessage is given, the body becomes an Error element
        /// (errorCode defaults to -1) and the headers are rebuilt so that l: matches the new body.
        /// </summary>
        public static StsMessage BuildForError(StsMessage requestMessage, int errorCode = -1,
            string errorMessage = null, StsMessageType? messageType = null)
        {
            var message = Build(requestMessage);
            if (errorMessage != null)
            {
                message.Body = StsMessageBodyFactory.ForError(errorCode, errorMessage);
                // SetHeader appends, so clearing Headers first keeps the copied header lines from
                // appearing twice.
                message.Headers = string.Empty;
                message.SetHeader(message.Body);
            }
            if (messageType.HasValue)
            {
                message.MessageType = messageType.Value;
            }
            return message;
        }


        /// <summary>
        /// Example: protocol "Auth", command "LoginStart", id 5 and body
        /// "&lt;Request&gt;&lt;/Request&gt;\r\n" append "POST /Auth/LoginStart
        /// STS/1.0\r\ns:5\r\nl:21\r\n". l: counts UTF-8 bytes, not characters.
        /// </summary>
        private void SetHeader(string body, string to = null)
        {
            Headers += _method + " /" + _protocol + "/" + _command + " " + _version + "\r\n";
            Headers += TransactionId.HasValue ? $"s:{TransactionId}\r\n" : string.Empty;
            Headers += $"l:{Encoding.UTF8.GetBytes(body).Length}\r\n";
            if (!string.IsNullOrEmpty(to))
            {
                Headers += "t:" + to + "\r\n";
            }
        }

        /// <summary>
        /// Each header line already ends in "\r\n", so the added one forms the blank line that
        /// GetHeader, GetBody and the dispatcher split on.
        /// </summary>
        public string ToSerialize()
        {
            return Headers + "\r\n" + Body;
        }
    }
}
