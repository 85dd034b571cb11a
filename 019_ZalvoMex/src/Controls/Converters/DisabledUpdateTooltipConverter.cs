using ZalvoMex.Models;
using PurpleStyles.Converters;
using System.Windows.Data;
using ZalvoMex.Base;

namespace ZalvoMex.Controls.Converters
{
    public partial class DisabledUpdateTooltipConverter : IMultiValueConverter
    {
        /// <summary>
        /// Readonly, one converter instance for every conversion.
        /// </summary>
        private readonly AsciiToCharConverter _asciiToCharConverter;
    }
}
