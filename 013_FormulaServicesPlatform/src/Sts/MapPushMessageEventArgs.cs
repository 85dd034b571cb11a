/*
 * Event data wrapping one MapPushMessageContent, set only in the constructor and read through
 * PushMessage.
 */
using System;
using Formula.Services.Platform.Data;

namespace Formula.Services.Platform.Sts
{
    public class MapPushMessageEventArgs : EventArgs
    {
        public MapPushMessageEventArgs(MapPushMessageContent messageContent)
        {
            PushMessage = messageContent;
        }
        /// <summary>
        /// Get-only, so handlers cannot replace it; a null argument is stored unchecked.
        /// </summary>
        public MapPushMessageContent PushMessage { get; }

       
    }
}
