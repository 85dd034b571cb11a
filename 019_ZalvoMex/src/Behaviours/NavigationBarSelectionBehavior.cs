/*
 * A behavior for any FrameworkElement that registers two dependency properties, CurrentMenu and
 * CurrentSelectionMenu. Both are typed as the PurpleMenuItem model through the PurpleMenu alias
 * and use empty metadata, so both start null until bound.
 */
using System.Windows.Interactivity;
using ZalvoMex.Models;
using ReactiveUI;
using System.Windows;
using PurpleMenu = ZalvoMex.Models.PurpleMenuItem;

namespace ZalvoMex.Behaviours
{
    /// <summary>
    /// <see cref="ZalvoMex.Views.NavigationBarView"/>의 선택된 메뉴 ButtonItemControl.SelectionStyle을 처리합니다.
    /// </summary>
    public class NavigationBarSelectionBehavior : Behavior<FrameworkElement>
    {
        /// <summary>
        /// Registered with empty metadata, so it has no default other than null and no change
        /// callback.
        /// </summary>
        public static readonly DependencyProperty CurrentMenuProperty =
            DependencyProperty.Register("CurrentMenu", typeof(PurpleMenu), typeof(NavigationBarSelectionBehavior), new PropertyMetadata());

        /// <summary>
        /// NavigationBar MenuControl.
        /// </summary>
        public static readonly DependencyProperty CurrentSelectionMenuProperty =
            DependencyProperty.Register("CurrentSelectionMenu", typeof(PurpleMenu), typeof(NavigationBarSelectionBehavior), new PropertyMetadata());
    }
}
