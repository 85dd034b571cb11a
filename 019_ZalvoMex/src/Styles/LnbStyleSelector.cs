/*
 * WPF style selector keeping parent-menu and sub-menu styles in fields.
 */
using System.Windows;
using System.Windows.Controls;
using ZalvoMex.Models;

namespace ZalvoMex.Styles
{
	public class LnbStyleSelector : StyleSelector
	{
		private Style _parentMenuStyle;
		private Style _subMenuStyle;
	}
}
