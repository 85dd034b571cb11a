using Formula.Data.Menu;

using ReactiveUI.Legacy;

namespace ZalvoMex.Models
{
    /// <summary>
    /// "스토어" 전용 메뉴.
    /// </summary>
    public class PurpleStoreMenuItem : PurpleBadgedMenuItem
    {
        /// <summary>
        /// Menu group of the store menu.
        /// </summary>
        private long _gameMenuGroup;
    }
}
