/*
 * A message holding two nullable flags, for overall visibility and minimize-button visibility.
 */
namespace ZalvoMex.Messages
{
    public class WindowNavigateBarMessage
    {
        private bool? _isVisible;
        private bool? _isMinimizeVisible;
    }
}
