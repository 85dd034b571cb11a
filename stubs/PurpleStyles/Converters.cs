// Stand-in for PurpleStyles' converters (PurpleStyles style library, not in this repo): the two the
// launcher's own converters derive from or hold.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace PurpleStyles.Converters
{
    /// <summary>
    /// A number greater than zero is Visible; zero, a negative number or a non-number is Collapsed.
    /// </summary>
    public class PositiveToVisibilityConverter : IValueConverter
    {
        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                return value != null && System.Convert.ToDouble(value, CultureInfo.InvariantCulture) > 0
                    ? Visibility.Visible
                    : Visibility.Collapsed;
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException)
            {
                return Visibility.Collapsed;
            }
        }

        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }

    /// <summary>
    /// An ASCII code (number or numeric text) becomes the one-character string it stands for, e.g. 10 -> "\n".
    /// </summary>
    public class AsciiToCharConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => ((char)System.Convert.ToInt32(value, CultureInfo.InvariantCulture)).ToString();

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => value is string s && s.Length == 1 ? (object)(int)s[0] : DependencyProperty.UnsetValue;
    }
}
