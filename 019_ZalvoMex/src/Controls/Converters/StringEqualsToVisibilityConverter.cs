using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace ZalvoMex.Controls.Converters
{
    /// <summary>
    /// 값 체크를 직접할 수 있도록 하는 Converter. Static 리소스에 Visibility 바인딩을 처리하기 위한 컨버터.
    /// </summary>
    public partial class StringEqualsToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// When true, the visibility result is inverted.
        /// </summary>
        private bool _isReverse;
    }
}
