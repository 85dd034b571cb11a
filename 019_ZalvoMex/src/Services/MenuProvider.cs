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
    }
}
