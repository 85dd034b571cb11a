/*
 * Carries a single map push message payload to event handlers, exposing it through a read-only
 * property.
 */
using System;
using Formula.Services.Platform.Data;

namespace Formula.Services.Sts
{
    public class MapPushMessageEventArgs : EventArgs
    {
        public MapPushMessageEventArgs(MapPushMessageContent messageContent)
        {
            PushMessage = messageContent;
        }

        public MapPushMessageContent PushMessage { get; }
    }
}
