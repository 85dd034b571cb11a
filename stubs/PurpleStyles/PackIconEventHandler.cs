// Stand-in for PurpleStyles' PackIconEventHandler (PurpleStyles style library, not in this repo): the
// handler type of the routed events the launcher's password box raises.
using System.Windows;

namespace PurpleStyles.Controls
{
    public delegate void PackIconEventHandler(object sender, RoutedEventArgs e);
}
