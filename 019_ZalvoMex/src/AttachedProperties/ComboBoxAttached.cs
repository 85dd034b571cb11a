/*
 * Static holder of a group-name dependency property and a string-keyed dictionary of ComboBox
 * lists.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace ZalvoMex.AttachedProperties
{
    public static class ComboBoxAttached
    {
        public static readonly DependencyProperty GroupNameProperty;
        private static IDictionary<string, IList<ComboBox>> _comboBoxGroup;
    }
}
