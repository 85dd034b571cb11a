using System.Windows.Data;

namespace ZalvoMex.Controls.Converters
{
    /// <summary>
    /// 두자리수 까지만 표시 (99+ 표시)
    /// </summary>
    public partial class MaxTwoDigitsConverter : IValueConverter
    {
        /// <summary>
        /// Shown in place of any value above 99, e.g. 100.
        /// </summary>
        public const string MaxDigits = "99+";
    }
}
