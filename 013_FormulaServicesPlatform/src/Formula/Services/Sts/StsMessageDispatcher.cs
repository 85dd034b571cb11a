/*
 * Reassembles STS frames from a text stream that may arrive split or batched. Each call prepends
 * the text held back last time, cuts the input at every request or reply header, and queues each
 * complete frame as a parsed StsMessage. Frames that are incomplete or fail to parse are kept in
 * _savedBuffer, so one instance must receive a stream's chunks in arrival order.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Formula.Services.Sts;

namespace Formula.Services.Sts
{
    public class StsMessageDispatcher
    {
        private readonly string _messageHeaderPattern =
            "POST /([a-zA-Z]+)/([a-zA-Z]+) STS/[.0-9]+|STS/[.0-9]+ ([0-9]+) ([a-zA-Z]+)";

        private static readonly Regex _lengthPattern = new Regex("l:([0-9]+)", RegexOptions.Compiled);
        private int _lastIndex;
        private string _savedBuffer = string.Empty;
        private int _startIndex;

        public void ProcessMessage(string inputMessages, Dictionary<long, StsMessageContext> requestedQueue,
            out Queue<IStsMessage> messageQueue)
        {
            if (_savedBuffer.Length > 0)
            {
                inputMessages = _savedBuffer + inputMessages;
                _savedBuffer = string.Empty;
            }

            messageQueue = new Queue<IStsMessage>();

            // split entire STSes by separator.
            var stsMessages = new List<string>();
            var searchResults = new List<int>();
            foreach (Match singleMatch in Regex.Matches(inputMessages, _messageHeaderPattern))
            {
                searchResults.Add(singleMatch.Index);
            }

            // Each frame runs from one header match to the next, or to the end of the input. Text
            // before the first header is not kept, and input with no header is neither queued nor
            // saved.
            for (var i = 0; i < searchResults.Count;)
            {
                _startIndex = searchResults[i++];
                _lastIndex = i < searchResults.Count ? searchResults[i] : inputMessages.Length;
                var count = _lastIndex - _startIndex;
                stsMessages.Add(inputMessages.Substring(_startIndex, count));
            }

            foreach (var stsMessage in stsMessages)
            {
                var chunks = Regex.Split(stsMessage, "\r\n\r\n");
                // A frame is complete when it has exactly one blank line and an l: value equal to
                // the body's UTF-8 byte count: "l:5" with body "hello" passes, while body "hel"
                // waits for more data.
                if (chunks.Length != 2 || GetExpectedBodyLength(stsMessage) != Encoding.UTF8.GetByteCount(chunks[1]))
                {
                    // Every held-back message is kept; if several are incomplete in a call, they
                    // are stored in order.
                    _savedBuffer += stsMessage;
                    continue;
                }

                try
                {
                    messageQueue.Enqueue(StsMessage.Load(chunks, requestedQueue));
                }
                catch (System.Exception)
                {
                    // StsMessage.Load throws, for example, when a reply's transaction id is not in
                    // requestedQueue; the frame is then tried again on the next call.
                    _savedBuffer += stsMessage;
                }
            }
        }

        /// <summary>
        /// Same as StsMessage.GetExpectedBodyLength but with a precompiled pattern; a frame without
        /// l: expects an empty body.
        /// </summary>
        private static int GetExpectedBodyLength(string stsMessage)
        {
            var bodyLength = 0;
            var lengthMatch = _lengthPattern.Match(stsMessage);
            if (lengthMatch.Success)
            {
                bodyLength = int.Parse(lengthMatch.Groups[1].ToString());
            }
            return bodyLength;
        }
    }
}
