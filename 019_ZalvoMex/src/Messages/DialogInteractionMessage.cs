/*
 * Dialog content with an action that receives a nullable boolean result when the dialog closes.
 */
using System;
using ZalvoMex.Models;

namespace ZalvoMex.Messages
{
    public class DialogInteractionMessage : DialogContent
    {
        private readonly Action<bool?> _closeAction;
    }
}
