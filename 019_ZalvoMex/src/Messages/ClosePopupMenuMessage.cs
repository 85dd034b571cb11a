/*
 * A message that names several popup menu targets to close.
 */
namespace ZalvoMex.Messages
{
    public class ClosePopupMenuMessage
    {
        private readonly string[] _targets;
    }
}
