/*
 * A message that carries a menu label id and an auto-navigate flag.
 */
namespace ZalvoMex.Messages
{
    public class NavigateMenuMessage
    {
        private readonly string _menuLabelId;
        private readonly bool _isAutoNavigate;
    }
}
