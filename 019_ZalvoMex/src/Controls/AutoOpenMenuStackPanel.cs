/*
 * A StackPanel that keeps its menu items, the selected item and a dispatcher timer, with a delay
 * constant of 150 for showing a menu.
 */
using log4net;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace ZalvoMex.Controls
{
    /// <summary>
    /// Menu에 마우스를 치면 열리도록 처리 합니다.
    /// </summary>
    public class AutoOpenMenuStackPanel : StackPanel
    {
        private const int MenuShowDelay = 150;
        private readonly IList<MenuItem> _items;
        private MenuItem _selectedMenuItem;
        private DispatcherTimer _timer;
    }
}
