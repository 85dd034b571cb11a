/*
 * Turns received text into whole STS messages. Each call prepends text left over from the previous
 * call and cuts the input at every reply or notification start line. It queues each piece whose
 * body matches its l: byte length and that StsMessage.Load accepts, and stores any other piece for
 * the next call, so one instance must see the stream in order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Formula.Services.Platform.Sts;
namespace Formula.Services.Platform.Sts
{
    public class StsMessageDispatcher
    {
        private readonly string _messageHeaderPattern = @"POST /([a-zA-Z]+)/([a-zA-Z]+) STS/[.0-9]+|STS/[.0-9]+ ([0-9]+) ([a-zA-Z]+)";
        int _lastIndex;
        string _savedBuffer = string.Empty;
        int _startIndex;
        public void ProcessMessage(string inputMessages, Dictionary<long, StsMessageContext> requestedQueue, out Queue<IStsMessage> messageQueue)
        {
            if (_savedBuffer.Length > 0)
            {
                inputMessages = _savedBuffer + inputMessages;
                _savedBuffer = String.Empty;
            }
            messageQueue = new Queue<IStsMessage>();
            List<string> splittedMessages = new List<string>();
            List<int> indexes = new List<int>();
            MatchCollection matchCollection = Regex.Matches(inputMessages, _messageHeaderPattern);
            foreach (Match match in matchCollection)
            {
                indexes.Add(match.Index);
            }
            int count = 0;
            while (count < indexes.Count)
            {
                _startIndex = indexes[count++];
                // Each piece runs from one start line to the next, and the last piece to the end
                // of the input; for starts at 0 and 120 in 200 characters the pieces are 0–120 and
                // 120–200. Text before the first start line is not kept.
                _lastIndex = count < indexes.Count ? indexes[count] : inputMessages.Length;
                int length = _lastIndex - _startIndex;
                splittedMessages.Add(inputMessages.Substring(_startIndex, length));
            }
            foreach (string splittedMessage in splittedMessages)
            {
                string[] messageChunks = Regex.Split(splittedMessage, "\r\n\r\n");
                // A piece still waiting for its body, or whose text has more than one blank line,
                // fails this test; l: counts UTF-8 bytes, so the body is compared by byte count,
                // not characters.
                if (messageChunks.Length != 2 || GetExpectedBodyLength(splittedMessage) != Encoding.UTF8.GetByteCount(messageChunks[1]))
                {
                    // Every leftover is kept, in order, for the next call.
                    _savedBuffer += splittedMessage;
                    continue;
                }
                // Load throws when, for example, a reply's transaction id is not in
                // requestedQueue; such a piece is kept rather than lost.
                try
                {
                    messageQueue.Enqueue(StsMessage.Load(messageChunks, requestedQueue));
                }
                catch (Exception)
                {
                    _savedBuffer += splittedMessage;
                    continue;
                }
            }
        }
        static readonly Regex _lengthPattern = new Regex(@"l:([0-9]+)", RegexOptions.Compiled);
        /// <summary>
        /// Returns 0 when there is no l: header, so a piece without one passes only if its body is
        /// empty.
        /// </summary>
        static int GetExpectedBodyLength(string stsMessage)
        {
            int length = 0;
            Match lengthMatch = _lengthPattern.Match(stsMessage);
            if (lengthMatch.Success == true)
            {
                length = Int32.Parse(lengthMatch.Groups[1].ToString());
            }
            return length;
        }
    }
}
