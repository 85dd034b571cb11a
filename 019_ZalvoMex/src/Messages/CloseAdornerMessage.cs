/*
 * A message that names the adorner target to close.
 */
namespace ZalvoMex.Messages
{
    public class CloseAdornerMessage
    {
        private readonly string _target;
    }
}
