/*
 * Declares the menu controller on the handler core base, with the services menus are built from:
 * localisation, menu badges, my-game data, the navigation view, content, the remote-play context
 * and service, region settings and special tooltips.
 */
using System;
using Autofac;
using Formula.Core.Extensions;
using Formula.Data.Menu;
using Formula.Domain;
using Formula.Services.Log.Handlers;
using ZalvoMex.Services.PurpleOn;
using Splat;
using ZalvoMex.Services.Game;
using Enum = System.Enum;
using Formula.Infrastructure.LogD.Enums;
using ZalvoMex.Handlers;

namespace ZalvoMex.Services.Menu
{
    public class MenuController : HandlerCoreBase, IMenuController
    {
        private readonly IL10NService _l10NService;
        /// <summary>
        /// Lazy, so the remote-play service is only created on the first Value read.
        /// </summary>
        private readonly Lazy<IPurpleOnService> _lazyPurpleOnService;
        private readonly IMenuBadgeService _menuBadgeService;
        private readonly IMyGameService _myGameService;
        private readonly INavigationViewContext _navigationViewContext;
        private readonly INcContentService _ncContentService;
        private readonly PurpleOnContext _purpleOnContext;
        private readonly IRegionSettingService _regionSettingService;
        private readonly ISpecialTooltipService _specialTooltipService;
        private IPurpleOnService _purpleOnService;
    }
}
