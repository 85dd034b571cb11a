/*
 * Holds the fields of an error reply: timestamp, numeric status, error text, message and request
 * path.
 */
using System;

namespace Formula.Infrastructure.LogD.Models
{
    public class LogDErrorResult
    {
        public DateTime Timestamp { get; set; }
        public int Status { get; set; }
        public string Error { get; set; }
        public string Message { get; set; }
        public string Path { get; set; }
    }
}
