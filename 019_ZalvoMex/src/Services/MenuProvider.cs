using System;
using System.Collections.Generic;

using Autofac;

using Formula.Core.Extensions;
using Formula.Domain;
using Formula.Services.Log.Handlers;

using ZalvoMex.Models;
using ZalvoMex.Services.Game;

using Newtonsoft.Json;

namespace ZalvoMex.Services
{
    /// <summary>
    /// Supplies the default navigation menus.
    /// </summary>
    public class MenuProvider : IMenuProvider
    {
        /// <summary>
        /// Static and writable, so one assignment changes the game content view model type for
        /// every provider.
        /// </summary>
        public static Type GameContentViewModelType;
        /// <summary>
        /// Default items for each menu group.
        /// </summary>
        private readonly IDictionary<Formula.Data.Menu.MenuGroup, IEnumerable<PurpleMenuItem>> _defaultMenus ;

        public MenuProvider()
        {
            _defaultMenus = new Dictionary<Formula.Data.Menu.MenuGroup, IEnumerable<PurpleMenuItem>>();
        }

        public void Clear()
        {
            _defaultMenus.Clear();
        }

        /// <summary>
        /// The group's default items; a group with none gives an empty list.
        /// </summary>
        public IEnumerable<PurpleMenuItem> GetDefaultMenus(Formula.Data.Menu.MenuGroup menuGroup)
        {
            return _defaultMenus.TryGetValue(menuGroup, out var menus) ? menus : new PurpleMenuItem[0];
        }

        /// <summary>
        /// Replaces the home menu's sub-menus with one item for each info, linked to that home menu.
        /// </summary>
        public void UpdatePurpleHomeSubMenuItem(PurpleHomeMenuItem purpleHomeMenuItem, IEnumerable<Formula.Data.Menu.HomeSubMenuInfo> subMenuInfos)
        {
            var subMenus = new List<PurpleHomeSubMenuItem>();
            foreach (var info in subMenuInfos ?? new Formula.Data.Menu.HomeSubMenuInfo[0])
            {
                subMenus.Add(new PurpleHomeSubMenuItem(purpleHomeMenuItem)
                {
                    Id = info.LabelId,
                    LabelId = info.LabelId,
                    Uri = info.Uri,
                    MenuGroup = purpleHomeMenuItem.MenuGroup,
                    IsEnable = true
                });
            }
            purpleHomeMenuItem.SubMenus = subMenus;
        }
    }
}
