using System.Globalization;
using System;
using ReactiveUI;
using Splat;
using System.Windows;
using System.Windows.Data;
using ZalvoMex.ViewModels;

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

        public int GetAffinityForObjects(Type fromType, Type toType)
            => toType == typeof(Visibility) && (fromType.IsPrimitive || fromType == typeof(decimal)) ? 10 : 0;

        /// <summary>
        /// The binding form of Convert: a number greater than zero is Visible, any other Collapsed.
        /// </summary>
        public bool TryConvert(object from, Type toType, object conversionHint, out object result)
        {
            result = Convert(from, toType, conversionHint, CultureInfo.InvariantCulture);
            return true;
        }
    }
}
