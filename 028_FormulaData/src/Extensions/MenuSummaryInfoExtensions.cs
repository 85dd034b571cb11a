/*
 * Fills a MenuSummaryInfo for a game pod so it shows as an enabled game entry, and can also attach
 * game menu details whose single sub-menu points at the config's lobby URI.
 */
using Formula.Data.Game;
using Formula.Data.Menu;

namespace Formula.Data.Extensions
{
    public static class MenuSummaryInfoExtensions
    {
        private const string LobbyLabelId = "LobbyLabel";

        public static void SetSummaryInfo(this MenuSummaryInfo menuSummaryInfo, GamePods gamePod)
        {
            if (menuSummaryInfo != null)
            {
                menuSummaryInfo.Id = gamePod.ToString();
                menuSummaryInfo.Kind = DetailKind.Game;
                menuSummaryInfo.Group = MenuGroup.Game;
                menuSummaryInfo.IsEnable = true;
            }
        }

        public static void SetGameMenuInfo(this MenuSummaryInfo menuSummaryInfo, IGameConfig gameConfig)
        {
            if (menuSummaryInfo != null && gameConfig != null)
            {
                // Sets identity, kind, group and enabled flag first, so a game menu entry carries
                // the same summary fields as a plain pod entry; nothing happens when either
                // argument is null.
                menuSummaryInfo.SetSummaryInfo(gameConfig.GamePod);
                menuSummaryInfo.Details = new GameMenuInfo
                {
                    GamePod = gameConfig.GamePod,
                    SubMenuInfos = new[]
                    {
                        new HomeSubMenuInfo{LabelId = LobbyLabelId, Uri = gameConfig.LobbyUri }
                    },
                    MenuViewType = MenuViewType.Normal,
                    IsSelectable = true
                };
            }
        }
    }
}
