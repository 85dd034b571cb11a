/*
 * Compiled, static patterns for web content paths: the home and loading pages, lobby sections,
 * purchase history and the point shop.
 */
using ZalvoMex.Core.Enums;
using System.Text.RegularExpressions;

namespace ZalvoMex.Services.WebService
{
    public static class PurpleWebValidator
    {
        /// <summary>
        /// Anchored at the end: main or loading, optionally followed by exactly one of the listed
        /// side-menu and tab-mode query pairs.
        /// </summary>
        private static readonly Regex _homePathRegex = new Regex(@"(\/main|\/loading)(\?sideMenuId=(MenuUserInfoHome|MenuUserInfoBattleRecord|MenuUserInfoPointHistory)&sideTabMode=(Bundle|CashHistory|Recharge|ViewId))?$", RegexOptions.Compiled);
        private static readonly Regex _lobbyRegex = new Regex(@"(\/games|\/news|\/event|\/ranking|\/purchaseDetail|\/purchaseHistory|\/eventTerms|\/eventList|\/partner|\/ipListings|\/about|\/game\/(\d+))?(\?|$)", RegexOptions.Compiled);
        private static readonly Regex _purchaseHistoryRegex = new Regex(@"(\/purchaseHistory|\/purchaseDetail)(\?|$)", RegexOptions.Compiled);
        private static readonly Regex _pointShopRegex = new Regex(@"(\/pointShop)", RegexOptions.Compiled);
    }
}
