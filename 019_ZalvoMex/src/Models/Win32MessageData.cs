/*
 * Wraps one message object, held read-only.
 */
using log4net.Core;

namespace ZalvoMex.Models
{
    public class Win32MessageData
    {
        private readonly object _message;

    }
}
