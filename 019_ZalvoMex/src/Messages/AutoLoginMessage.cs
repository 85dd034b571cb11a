/*
 * A message class that keeps a read-only service type string.
 */
using ZalvoMex.Models;

namespace ZalvoMex.Messages
{
    public class AutoLoginMessage
    {
        private readonly string _serviceType;
    }
}
