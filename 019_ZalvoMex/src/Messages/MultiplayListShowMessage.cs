/*
 * A message that carries one flag saying whether a list is shown.
 */
namespace ZalvoMex.Messages
{
    public class MultiplayListShowMessage
    {
        private readonly bool _isList;
    }
}
