/*
 * Event data for a proxy message: the incoming message id and the request it was converted into.
 */
using System;

namespace Formula.Agents.PririTro.Models
{
    public class PurpleOnProxyEventArgs : EventArgs
    {
        public PurpleOnProxyEventArgs(MessageIdsFromProxy requestMessageId, RequestBase requestData)
        {
            Type = requestMessageId;
            Request = requestData;
        }

        public MessageIdsFromProxy Type { get; }

        public RequestBase Request { get; }
    }
}
