using Formula.Core.Extensions;
using System;
using System.Linq;

namespace Formula.Data.Menu
{

    /// <summary>
    /// Resolves menu identifiers against the configured menu list, matching case-insensitively and
    /// returning the configured spelling.
    /// </summary>
    public class MenuIdInfo
    {
        private readonly MenuConfig _config;

        public MenuIdInfo(MenuConfig config)
        {
            // A null config is rejected here, so every lookup below can read _config.Menus.
            _config = config ?? throw new ArgumentNullException(nameof(config));
        }

        #region Main Menu

        /// <summary>메뉴: Game</summary>
        public string Game => GetMenuId(nameof(Game));

        /// <summary>메뉴: 설치된 게임</summary>
        public string InstalledGame => GetMenuId(nameof(InstalledGame));

        /// <summary>메뉴: 구매한 게임</summary>
        public string PurchasedGame => GetMenuId(nameof(PurchasedGame));

        /// <summary>메뉴: Store</summary>
        public string Store => GetMenuId(nameof(Store));

        /// <summary>메뉴: 보고싶어요</summary>
        public string Wishlist => GetMenuId(nameof(Wishlist));

        /// <summary>메뉴: Cart</summary>
        public string Cart => GetMenuId(nameof(Cart));

        /// <summary>메뉴: 포인트 존</summary>
        public string PointShop => GetMenuId(nameof(PointShop));

        /// <summary>메뉴: 구매내역</summary>
        public string PurchaseHistory => GetMenuId(nameof(PurchaseHistory));

        /// <summary>메뉴: Community</summary>
        public string Community => GetMenuId(nameof(Community));

        /// <summary>메뉴: Purple ON</summary>
        public string PurpleOn => GetMenuId(nameof(PurpleOn));

        /// <summary>메뉴: 마이페이지</summary>
        public string MyPage => GetMenuId(nameof(MyPage));

        /// <summary>메뉴: 퍼플 보드</summary>
        public string PurpleBoard => GetMenuId(nameof(PurpleBoard));

        /// <summary>메뉴: 고객센터</summary>
        public string Faq => GetMenuId(nameof(Faq));

        /// <summary>메뉴: 업데이트 센터</summary>
        public string UpdateCenter => GetMenuId(nameof(UpdateCenter));

        /// <summary>메뉴: 설정</summary>
        public string Setting => GetMenuId(nameof(Setting));

        /// <summary>메뉴: Game HOME 설정</summary>
        public string SettingGeneral => GetMenuId(nameof(SettingGeneral));

        /// <summary>메뉴: 알림 설정</summary>
        public string SettingAlerts => GetMenuId(nameof(SettingAlerts));

        /// <summary>메뉴: 게임 순서 변경</summary>
        public string GameOrder => GetMenuId(nameof(GameOrder));

        /// <summary>메뉴: 조이패드 설정</summary>
        public string SettingController => GetMenuId(nameof(SettingController));

        #region Not Provided Menus

        /// <summary>메뉴: Lounge</summary>
        public string Lounge => nameof(Lounge);

        /// <summary>메뉴: Purple Mobile App</summary>
        public string PurpleMobileApp => nameof(PurpleMobileApp);

        /// <summary>Url에서만 접근 가능한 베타 페이지</summary>
        public string Beta => GetMenuId(nameof(Beta));

        /// <summary>쿠키정책</summary>
        public string CookiePolicy => GetMenuId(nameof(CookiePolicy));

        #endregion // Not Provided Menus

        #endregion // Main Menu

        /// <summary>
        /// Succeeds only when the config holds a matching id. On a miss, id is null and the result
        /// is false, with no fallback to the input.
        /// </summary>
        public bool TryGetMenuId(string menuId, out string id)
        {
            // Case is ignored for matching, but the config's own casing is returned. For example,
            // "store" resolves to "Store" if that is the configured id. If ids repeat, the first
            // one wins.
            id = _config.Menus.FirstOrDefault(x => x.Id.EqualsOrdinalIgnoreCase(menuId))?.Id;
            return !string.IsNullOrEmpty(id);
        }

        /// <summary>
        /// Never returns null or empty for a non-empty name. An unmatched name comes back
        /// unchanged, so menus missing from the config still get their property name as id.
        /// </summary>
        private string GetMenuId(string menuId)
        {
            var id = _config.Menus.FirstOrDefault(x => x.Id.EqualsOrdinalIgnoreCase(menuId))?.Id;
            return string.IsNullOrEmpty(id) ? menuId : id;
        }
    }
}
