/*
 * An observable group of badged menu items with a badge dot, a sub-group, a label and a disposable
 * badge subscription. The group owns the collection instance that the menu items are added to and
 * removed from.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using Formula.Data.Menu;

using ReactiveUI;

using ZalvoMex.Managers;
using ZalvoMex.Services.Game;

using Formula.Services.Platform;

using DynamicData.Binding;

namespace ZalvoMex.Models
{
    public sealed class PurpleMenuGroup : ReactiveObject
    {
        private const string MyGameLabel = "MyGameLabel";
        private const string StoreLabel = "StoreLabel";
        private const string ContentLabel = "CommunityContentLabel";

        private BadgeDotContent _badgeContent;
        private IObservableCollection<PurpleBadgedMenuItem> _menus;
        private MenuSubGroup _menuSubGroup;
        private IDisposable _badgeEventDisposable;
        private string _label;

        /// <summary>
        /// Menus starts as an empty collection, so readers need not check it for null.
        /// </summary>
        public PurpleMenuGroup()
        {
            _menus = new ObservableCollectionExtended<PurpleBadgedMenuItem>();
        }

        public IObservableCollection<PurpleBadgedMenuItem> Menus => _menus;
    }
}
