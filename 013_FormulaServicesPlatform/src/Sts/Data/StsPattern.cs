using System;

namespace Formula.Services.Platform.Sts.Data
{
    /// <summary>
    /// Regexes for parsing session headers. Replies begin with STS, status and text; requests begin
    /// with a POST path.
    /// </summary>
    public static class StsPattern
    {
        /// <summary>
        /// Reply Uri Pattern
        /// </summary>
        public const string ReplyUri = "STS/[.0-9]+ ([0-9]+) ([a-zA-Z]+)";

        /// <summary>
        /// Reply Length Pattern
        /// </summary>
        public const string ReplyLength = "l:([0-9]+)";

        /// <summary>
        /// Reply Transaction Id Pattern
        /// </summary>
        public const string ReplyTransactionId = "s:([0-9]+)(R|r)([0-9]?)";

        /// <summary>
        /// Groups 1 and 2 capture the two path segments.
        /// </summary>
        public const string RequestUri = @"POST /([a-zA-Z]+)/([a-zA-Z]+) STS/[.0-9]+";

        /// <summary>
        /// Captures the body length in bytes, which is needed to read the payload.
        /// </summary>
        public const string RequestLength = @"l:([0-9]+)";

        /// <summary>
        /// The transaction id is digits followed by R or r and an optional digit; R and r are the
        /// StsReplyType markers.
        /// </summary>
        public const string RequestRansactionId = @"s:([0-9]+)(R|r)([0-9]?)";
    }
}
