/*
 * Settings view for the order of game menus. Its up and down handlers move the clicked button's
 * menu item one place within the view model's GameMenus collection and stop at either end of the
 * list.
 */
namespace ZalvoMex.Views.Settings
{
    #region Using Directives

    using ZalvoMex.AttachedProperties;
    using System.Windows.Controls;
    using ZalvoMex.Models;
    using ZalvoMex.Services;
    using ZalvoMex.Views.Bases;
    using ReactiveUI;
    using System.Windows.Media.Animation;
    using System.Windows.Markup;
    using System.Reactive.Disposables;
    using Formula.View.Core;
    #endregion

    /// <summary>
    /// GameOrderSettingView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class GameOrderSettingView : GameOrderSettingViewBase, IComponentConnector
    {
        public GameOrderSettingView()
        {
            InitializeComponent();
        }

        private DraggedEventHandler _draggedEventHandler;

        /// <summary>
        /// An offset of -1 moves the item one place toward the start of the list.
        /// </summary>
        private void OnMoveUp(object sender, System.Windows.RoutedEventArgs e) => Move(sender, -1);

        private void OnMoveDown(object sender, System.Windows.RoutedEventArgs e) => Move(sender, 1);

        /// <summary>
        /// The button's game menu moves one place in the page's list, within its ends.
        /// </summary>
        private void Move(object sender, int offset)
        {
            var menus = ViewModel.GameMenus;
            // The sender's DataContext is taken as the menu item. The cast throws if the sender is
            // not a FrameworkElement holding a PurpleHomeMenuItem.
            var index = menus.IndexOf((PurpleHomeMenuItem)((System.Windows.FrameworkElement)sender).DataContext);
            // Keeps the target inside the list. With 5 menus, moving index 0 by -1 gives -1 and is
            // skipped, and moving index 4 by +1 gives 5, which equals Count, so it is skipped too.
            if (index + offset >= 0 && index + offset < menus.Count)
                menus.Move(index, index + offset);
        }
    }
}
