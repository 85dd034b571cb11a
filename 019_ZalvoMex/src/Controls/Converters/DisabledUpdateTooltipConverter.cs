/*
 * A multi-value converter that keeps an ASCII-to-character converter from the shared styles.
 */
using PurpleStyles.Converters;
using ZalvoMex.Models;
using System.Windows.Data;

namespace ZalvoMex.Controls.Converters
{
    public partial class DisabledUpdateTooltipConverter : IMultiValueConverter
    {
        private readonly AsciiToCharConverter _asciiToCharConverter;
    }
}
