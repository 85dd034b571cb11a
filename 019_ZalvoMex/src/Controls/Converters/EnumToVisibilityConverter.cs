using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace ZalvoMex.Controls.Converters
{
    public partial class EnumToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// When true, the visibility result is inverted.
        /// </summary>
        private bool _isReverse;
    }
}
