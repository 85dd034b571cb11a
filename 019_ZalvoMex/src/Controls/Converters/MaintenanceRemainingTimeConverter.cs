using System;
using ReactiveUI;
using Splat;
using System.Windows.Controls;

namespace ZalvoMex.Controls.Converters
{
    /// <summary>
    /// 서버 점검 남은 시간 컨버터
    /// </summary>
    public partial class MaintenanceRemainingTimeConverter : IEnableLogger, IBindingTypeConverter
    {
        /// <summary>
        /// Default cap of 99, the largest value that fits two digits.
        /// </summary>
        private const int MaxHours = 99;
        private readonly int _maxHours;

        public MaintenanceRemainingTimeConverter() : this(MaxHours)
        {
        }

        /// <param name="maxHours">Largest number of hours shown; a longer time shows this many hours.</param>
        public MaintenanceRemainingTimeConverter(int maxHours)
        {
            _maxHours = maxHours;
        }

        public int GetAffinityForObjects(Type fromType, Type toType)
            => fromType == typeof(TimeSpan) && toType == typeof(string) ? 10 : 0;

        /// <summary>
        /// A remaining time becomes "hh:mm:ss"; the hours stop at the maximum (then minutes and seconds show
        /// 59), and a negative time shows zero.
        /// </summary>
        public bool TryConvert(object from, Type toType, object conversionHint, out object result)
        {
            if (!(from is TimeSpan remaining) || toType != typeof(string))
            {
                result = null;
                return false;
            }

            if (remaining < TimeSpan.Zero)
                remaining = TimeSpan.Zero;

            var hours = (int)remaining.TotalHours;
            result = hours > _maxHours
                ? $"{_maxHours:00}:59:59"
                : $"{hours:00}:{remaining.Minutes:00}:{remaining.Seconds:00}";
            return true;
        }
    }
}
