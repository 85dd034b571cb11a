using System.Globalization;
using System;
using System.Windows.Data;

namespace ZalvoMex.Controls.Converters
{
    /// <summary>
    /// {Game}로 받은 문구중 {Game}을 여러개의 값을 바인딩하여 {Game}에 게임 텍스트를 Replace 시킨다.
    /// GameComboBoxGroupControl에서 안내 메세지를 보여줄때, 게임선택에 영향을 받을 수 있는 게임정보 안내메세지를 보여줄때 표시한다
    /// Ex, {RunGame} 실행 시 {Game} 실행
    /// </summary>
    public partial class GameTitleKeyReplaceConverter : IMultiValueConverter
    {
        /// <summary>
        /// The braces are part of the key and must appear in the text exactly like this.
        /// </summary>
        private const string GameTitleReplaceKey = "{Game}";

        /// <summary>
        /// values[0] is the text, values[1] the game title that replaces every GameTitleReplaceKey in it.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null || values.Length == 0 || !(values[0] is string text))
                return string.Empty;

            var title = values.Length > 1 ? values[1]?.ToString() ?? string.Empty : string.Empty;
            return text.Replace(GameTitleReplaceKey, title);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
