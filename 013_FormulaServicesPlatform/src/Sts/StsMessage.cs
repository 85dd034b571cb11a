/*
 * Represents one STS text message in both directions: a header block and a body separated by a
 * blank line (CRLF CRLF). Load parses received chunks, telling a reply status line from a POST
 * notification line, and for replies looks up the pending request by the s: transaction id to
 * learn the message type. Build and BuildForError compose outgoing messages whose headers
 * SetHeader writes, and ToSerialize joins headers and body for sending.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
namespace Formula.Services.Platform.Sts
{
    public sealed class StsMessage : IStsMessage
    {
        /// <summary>
        /// Anything other than exactly two chunks leaves every property at its default.
        /// </summary>
        StsMessage(string[] messageChunks, ref Dictionary<long, StsMessageContext> requestedQueue)
        {
            if (messageChunks != null && messageChunks.Length == 2)
            {
                Headers = messageChunks[0];
                Body = messageChunks[1];
                Match replyMatch = _replyUriPattern.Match(Headers);
                Match requestMatch = _requestUriPattern.Match(Headers);
                if (replyMatch.Success == true)
                {
                    // Group 1 is the numeric status, cast straight into StsStatusCode, and group 2
                    // the word after it; the line STS/1.0 200 OK gives code 200 and description
                    // OK.
                    StatusCode = (StsStatusCode)Int32.Parse(replyMatch.Groups[1].ToString());
                    StatusDescription = replyMatch.Groups[2].ToString();

                    // The transaction header is s: then digits, then R or r, then an optional
                    // digit; s:15R marks transaction 15 complete, s:15r2 sets phase 2, and s:15r
                    // with no digit leaves both IsCompleted and TransactionPhase unset.
                    Regex transactionIdRegEx = new Regex(@"s:([0-9]+)(R|r)([0-9]?)");
                    Match transcationMatch = transactionIdRegEx.Match(Headers);
                    if (transcationMatch.Success == true)
                    {
                        TransactionId = Int32.Parse(transcationMatch.Groups[1].ToString());
                        // The Dictionary indexer throws KeyNotFoundException when no request with
                        // this id is pending, so Load fails for such replies.
                        StsMessageContext requestedMessageContext = requestedQueue[TransactionId.Value];
                        MessageType = requestedMessageContext.MessageType;
                        if (transcationMatch.Groups[2].ToString() == "R")
                        {
                            IsCompleted = true;
                        }
                        else if (transcationMatch.Groups[2].ToString() == "r" && transcationMatch.Groups[3].Length > 0)
                        {
                            TransactionPhase = Int32.Parse(transcationMatch.Groups[3].ToString());
                        }
                    }
                }
                else if (requestMatch.Success == true)
                {
                    // Notifications carry no transaction id; the protocol and command are joined,
                    // so POST /Channel/Talk gives Channel/Talk, which is then looked up in the
                    // table, with StsMessageType.None for unknown pairs.
                    string notification = String.Format("{0}/{1}", requestMatch.Groups[1], requestMatch.Groups[2]);
                    MessageType = _notifications.ContainsKey(notification) ? _notifications[notification] : StsMessageType.None;
                }
            }
        }
        /// <summary>
        /// Outgoing constructor; MessageType and TransactionId are set only when given, and headers
        /// come last because SetHeader reads TransactionId.
        /// </summary>
        StsMessage(string protocol, string command, long? transactionId, string body, string toHeader = null, StsMessageType? messageType = null)
        {
            _protocol = protocol;
            _command = command;
            Body = body;
            if (messageType != null)
            {
                MessageType = messageType.Value;
            }
            if (transactionId != null)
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
        /// Returns an empty string unless the text splits into exactly two parts on CRLF CRLF, so a
        /// body that itself contains a blank line also yields empty.
        /// </summary>
        public static string GetHeader(string stsMessage)
        {
            string[] messageChunk = Regex.Split(stsMessage, "\r\n\r\n");
            if (messageChunk.Length != 2) { return String.Empty; }
            return messageChunk[0];
        }
        public static string GetBody(string stsMessage)
        {
            string[] messageChunk = Regex.Split(stsMessage, "\r\n\r\n");
            if (messageChunk.Length != 2) { return String.Empty; }
            return messageChunk[1];
        }
        public static int GetExpectedBodyLength(string stsMessage)
        {
            int length = 0;
            Regex lengthRegEx = new Regex(@"l:([0-9]+)");
            Match lengthMatch = lengthRegEx.Match(stsMessage);
            if (lengthMatch.Success == true)
            {
                length = Int32.Parse(lengthMatch.Groups[1].ToString());
            }
            return length;
        }
        static readonly Dictionary<string, StsMessageType> _notifications = new Dictionary<string, StsMessageType>()
        {
            {"Channel/UserInfo", StsMessageType.NotificationUserInfo },
            {"Channel/ChannelInfo", StsMessageType.NotificationChannelInfo },
            {"Channel/Talk", StsMessageType.NotificationTalk },
            {"Channel/Whisper", StsMessageType.NotificationWhisper },
            {"Channel/Invited", StsMessageType.NotificationInvited },
            {"Presence/UserInfo", StsMessageType.NotificationPresenceUserInfo },
            {"Presence/Message", StsMessageType.NotificationPresenceNoticeMessage },
            {"Presence/UserLogout", StsMessageType.NotificationPresenceUserLogout },
            {"Channel/GeneralWhisper", StsMessageType.NotificationGeneralWhisper },
            {"Channel/Announce", StsMessageType.NotificationAnnounceMessage },
            {"Push/Message", StsMessageType.NotificationPushMessage },
            {"Play/NotifyPlayEnded", StsMessageType.NotificationNotifyPlayEnded },
        };
        static readonly Regex _replyUriPattern = new Regex(@"STS/[.0-9]+ ([0-9]+) ([a-zA-Z]+)", RegexOptions.Compiled);
        static readonly Regex _requestUriPattern = new Regex(@"POST /([a-zA-Z]+)/([a-zA-Z]+) STS/[.0-9]+", RegexOptions.Compiled);
        readonly string _command = string.Empty;
        readonly string _method = "POST";
        readonly string _protocol = string.Empty;
        readonly string _version = "STS/1.0";
        public static StsMessage Load(string[] chunks, Dictionary<long, StsMessageContext> requestedQueue)
        {
            if (requestedQueue == null)
            {
                throw new ArgumentNullException("requestedQueue");
            }
            return new StsMessage(chunks, ref requestedQueue);
        }
        /// <summary>
        /// Copies protocol, command, transaction id, body and type into a new message with freshly
        /// written headers; a t: target from the original is not carried over.
        /// </summary>
        public static StsMessage Build(StsMessage message)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }
            return Build(message._protocol, message._command, message.TransactionId, message.Body, message.MessageType);
        }
        public static StsMessage Build(string protocol, string command, long? transactionId, string body, StsMessageType? messageType = null, string toHeader = null)
        {
            return new StsMessage(protocol, command, transactionId, body, toHeader, messageType);
        }
        /// <summary>
        /// <paramref name="requestMessage"/>를 기반으로 에러 메세지를 생성한다.
        /// <paramref name="errorMessage"/>가 지정된 경우 ErrorXml을 생성해 본문으로 교체한다.
        /// </summary>
        /// <param name="requestMessage">에러 메세지를 작성할 대상 요청 메세지</param>
        /// <param name="errorCode">UserError no 코드</param>
        /// <param name="errorMessage">메세지 본문에 포함될 XmlError</param>
        /// <param name="messageType">null이 아닌 경우 적용할 메세지 타입</param>
        /// <returns>생성된 STS 메세지</returns>
        public static StsMessage BuildForError(StsMessage requestMessage, int errorCode = -1,
            string errorMessage = null, StsMessageType? messageType = null)
        {
            // Starting from a rebuilt copy keeps the request's transaction id in the error's s:
            // header.
            StsMessage message = Build(requestMessage);
            if (errorMessage != null)
            {
                // Body changes, so Headers are rebuilt to give an "l:" value that matches the new
                // body.
                message.Body = StsMessageBodyFactory.ForError(errorCode, errorMessage);
                // Clearing must come first because SetHeader appends to the existing text; without
                // it the message would carry two header blocks.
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
        /// Appends rather than replaces: the request line, s: when there is a transaction id, l: as
        /// the body's UTF-8 byte count, then t: when a target is given, each line ending in CRLF. A
        /// body of two Korean characters gives l:6, not l:2.
        /// </summary>
        void SetHeader(string body, string to = null)
        {
            Headers = Headers + _method + " /" + _protocol + "/" + _command + " " + _version + "\r\n";
            Headers = Headers + (TransactionId != null ? string.Format("s:{0}\r\n", TransactionId) : string.Empty);
            Headers = Headers + string.Format("l:{0}\r\n", Encoding.UTF8.GetBytes(body).Length);
            if (!string.IsNullOrEmpty(to))
            {
                Headers = Headers + "t:" + to + "\r\n";
            }
        }
        /// <summary>
        /// The last header already ends in CRLF, so the extra CRLF here forms the blank line that
        /// GetHeader, GetBody and the dispatcher split on.
        /// </summary>
        public string ToSerialize()
        {
            return Headers + "\r\n" + Body;
        }
    }
}
