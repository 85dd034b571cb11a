/*
 * A home menu entry for a game pod. It holds its menu config, an installed flag, its sub-menus
 * with a selected index, and a service status. Like its base, its setters notify bound views only
 * when values change.
 */
using Formula.Data.Game;
using Formula.Data.Menu;
using Formula.Services.Platform.Data.Contents;
using ReactiveUI;
using System.Collections;
using System.Collections.Generic;

namespace ZalvoMex.Models
{
    public class PurpleHomeMenuItem : PurpleBadgedMenuItem
    {
        private GamePods _gamePod;
        private HomeMenuConfig _homeMenuConfig;
        private bool _isInstalled;
        private int _subMenuSelectedIndex;
        /// <summary>
        /// The sub-menu items shown under this entry. Each one keeps a reference back to its home
        /// item.
        /// </summary>
        private IEnumerable<PurpleHomeSubMenuItem> _subMenus;

        private LnbMenuServiceStatus _serviceStatus;

        /// <summary>
        /// A change of pod raises PropertyChanged "GamePod" only when the pod really differs.
        /// </summary>
        public GamePods GamePod
        {
            get => _gamePod;
            set => this.RaiseAndSetIfChanged(ref _gamePod, value);
        }

        /// <summary>
        /// Replacing the sequence notifies views, but changes inside the same sequence object do
        /// not.
        /// </summary>
        public IEnumerable<PurpleHomeSubMenuItem> SubMenus
        {
            get => _subMenus;
            set => this.RaiseAndSetIfChanged(ref _subMenus, value);
        }

        /// <summary>
        /// The view is notified when the menu's service status changes.
        /// </summary>
        public LnbMenuServiceStatus ServiceStatus
        {
            get => _serviceStatus;
            set => this.RaiseAndSetIfChanged(ref _serviceStatus, value);
        }
    }
}
