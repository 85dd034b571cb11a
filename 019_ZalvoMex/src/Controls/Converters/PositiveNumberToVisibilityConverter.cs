using Formula.Services.Log.Loggers;
using ReactiveUI;
using Splat;
using System.Windows;
using System.Windows.Data;
using ZalvoMex.ViewModels;
using PurpleFramework.Base;
using Log = Formula.Services.Log.Extensions.Log;

namespace ZalvoMex.Controls.Converters
{
    /// <summary>
    /// 0보다 큰 Positive 여부에 Visibility를 변환한다.
    /// Positive가 0보다 큰 경우, Visible을 그 외 수는 Collapsed
    /// </summary>
    [ValueConversion(typeof(Visibility), typeof(bool))]
    public sealed partial class PositiveNumberToVisibilityConverter : PurpleStyles.Converters.PositiveToVisibilityConverter, IEnableLogger, IBindingTypeConverter
    {
        /// <summary>
        /// Shared static instance, so every user of Default gets the same object.
        /// </summary>
        public static readonly PositiveNumberToVisibilityConverter Default = new PositiveNumberToVisibilityConverter();
    }
}
