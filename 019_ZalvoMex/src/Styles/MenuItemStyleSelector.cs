/*
 * WPF style selector keeping the main-menu style in a field.
 */
using System.Windows;
using System.Windows.Controls;
using ZalvoMex.Models;

namespace ZalvoMex.Styles
{
	public class MenuItemStyleSelector : StyleSelector
	{
		private Style _mainMenuStyle;
	}
}
