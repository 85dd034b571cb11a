// Stand-in for MahApps.Metro's MetroWindow and WindowCommands (MahApps.Metro package, not served here).
// MetroWindow is a plain WPF Window: the shell windows use only what Window has. WindowCommands is the
// items control that holds a window's title-bar buttons.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/controls", "MahApps.Metro.Controls")]

namespace MahApps.Metro.Controls
{
    public class MetroWindow : Window
    {
    }

    public class WindowCommands : ItemsControl
    {
    }
}
