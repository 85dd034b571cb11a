using System.Windows.Data;
using PurpleFramework.Extensions;

namespace ZalvoMex.Controls.Converters
{
    /// <summary>
    /// 오픈일 컨버터
    /// Ex, {OpenDate} 오픈
    /// </summary>
    public partial class OpenDateConverter : IMultiValueConverter
    {
        private const string OpenDateReplaceString = "{OpenDate}";
        /// <summary>
        /// HH is the 24-hour clock. MM is the month and mm is the minutes.
        /// </summary>
        private const string OpenDateFormat = "yyyy. MM. dd. HH:mm";
    }
}
