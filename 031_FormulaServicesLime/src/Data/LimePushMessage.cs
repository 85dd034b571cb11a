/*
 * Immutable envelope for one decoded push, holding the transaction id, message type, mapped method
 * and the payload object.
 */
using System;

namespace Formula.Services.Lime.Data
{
    public class LimePushMessage
    {
        public LimePushMessage(string transactionId, LimePushMessageType eventType, LimePushMethod method, object details)
        {
            Method = method;
            TransactionId = transactionId;
            EventType = eventType;
            // Details must be non-null: a JSON body of null deserializes to null and makes
            // construction throw here.
            Details = details ?? throw new ArgumentNullException(nameof(details));
        }

        public string TransactionId { get; }
        public LimePushMessageType EventType { get; }
        public LimePushMethod Method { get; }
        public object Details { get; }
    }
}
