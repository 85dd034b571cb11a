/*
 * Base observable model for every menu entry in the app. It holds the entry's id, label, URIs,
 * icons, landing and sign-on types, grouping, path lists and badge data. Setters go through
 * RaiseAndSetIfChanged, so bound views are notified only on real changes. Identity is the id
 * alone. The item also serves as the draggable and selectable element of lists that reorder or
 * select menus.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Windows;
using Formula.Data.Menu;
using ReactiveUI;
using ReactiveUI.Legacy;
using Formula.Domain;


namespace ZalvoMex.Models
{
    /// <summary>
    /// Equality is by id only, so two items with the same id count as the same menu even if their
    /// labels or URIs differ.
    /// </summary>
    public class PurpleMenuItem : ReactiveObject, IEquatable<PurpleMenuItem>, IDraggableItem, ISelectableItem
    {
        private object _activeIcon;
        private string _displayUri;
        private object _hoverIcon;
        private object _icon;
        private string _id;
        private bool _isDragging;
        private bool _isEnable;
        private bool _isNew;
        private bool _isSelectable;
        private bool _isSelectionEnable;
        private string _label;
        private string _labelId;
        private bool _showNew;
        private bool _keepNew;
        private bool _showOutlink;
        private IEnumerable<string> _supportedPathList;
        private IEnumerable<string> _supportedDisplayPathList;
        private string _uri;
        private IEnumerable<string> _boardAlias;
        private int _count;
        private bool _isAutoClose;

        private MenuGroup _menuGroup;
        private MenuSubGroup _menuSubGroup;
        private MenuViewType _viewType;
        private LandingType _landingType;
        private LandingBrowserType _landingBrowserType;
        private SsoType _ssoType;
        private string _value;
        private Type _componentType;
        private IEnumerable<string> _shopCodes;
        private IEnumerable<string> curKnownNewRecords;
        private IEnumerable<string> curNotShowNextTimeRecords;
        /// <summary>
        /// Created on first read of BadgeContent, with this item passed as its owner. It stays null
        /// until then.
        /// </summary>
        private BadgeDotContent _badgeContent;
        private IEnumerable<string> forceRenewalBadgeDotRecords;
        private IEnumerable<string> curBadgeDotRecords;

        /// <summary>
        /// The item's badge dot, made on first use.
        /// </summary>
        public BadgeDotContent BadgeContent => _badgeContent ?? (_badgeContent = new BadgeDotContent(this));

        /// <summary>
        /// Equals compares only this value, so changing the id changes which items this one equals.
        /// </summary>
        public string Id
        {
            get => this._id;
            set => this.RaiseAndSetIfChanged(ref this._id, value);
        }

        /// <summary>
        /// Part of IDraggableItem. List views set it while an item is dragged and read it back to
        /// style the item.
        /// </summary>
        public bool IsDragging
        {
            get => this._isDragging;
            set => this.RaiseAndSetIfChanged(ref this._isDragging, value);
        }

        /// <summary>
        /// Part of ISelectableItem, together with IsSelectionEnable below.
        /// </summary>
        public bool IsSelectable
        {
            get => this._isSelectable;
            set => this.RaiseAndSetIfChanged(ref this._isSelectable, value);
        }

        public bool IsSelectionEnable
        {
            get => this._isSelectionEnable;
            set => this.RaiseAndSetIfChanged(ref this._isSelectionEnable, value);
        }

        /// <summary>
        /// When false, the menu is shown but not usable. Views are notified only when the flag
        /// flips.
        /// </summary>
        public bool IsEnable
        {
            get => this._isEnable;
            set => this.RaiseAndSetIfChanged(ref this._isEnable, value);
        }

        /// <summary>
        /// Label key for the menu text. NavigationBarMenu falls back to it when no sub-menu label
        /// is given.
        /// </summary>
        public string LabelId
        {
            get => this._labelId;
            set => this.RaiseAndSetIfChanged(ref this._labelId, value);
        }

        public string Uri
        {
            get => this._uri;
            set => this.RaiseAndSetIfChanged(ref this._uri, value);
        }

        /// <summary>
        /// The group and sub-group place the item among the menus. A change notifies only when the
        /// value differs.
        /// </summary>
        public MenuGroup MenuGroup
        {
            get => this._menuGroup;
            set => this.RaiseAndSetIfChanged(ref this._menuGroup, value);
        }

        public MenuSubGroup MenuSubGroup
        {
            get => this._menuSubGroup;
            set => this.RaiseAndSetIfChanged(ref this._menuSubGroup, value);
        }

        /// <summary>
        /// The view model of the menu's content (the navigation view makes it and shows its view).
        /// </summary>
        public Type ComponentType
        {
            get => this._componentType;
            set => this.RaiseAndSetIfChanged(ref this._componentType, value);
        }

        /// <summary>
        /// Example: two items that both have a null id are equal, because null == null.
        /// </summary>
        public bool Equals(PurpleMenuItem other)
        {
            return other != null && this._id == other._id;
        }
    }
}
