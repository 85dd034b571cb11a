using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;


using ReactiveUI;

using ZalvoMex.Services.PurpleOn;

using Splat;

namespace ZalvoMex.Controls.Converters
{
    public class RemainingTimeConverter : IEnableLogger, IBindingTypeConverter
    {
        /// <summary>
        /// Upper bound on hours; the readonly _maxHours below can only be set during construction.
        /// </summary>
        private const int MaxHours = 99;

        private readonly int _maxHours;

        public RemainingTimeConverter() : this(MaxHours)
        {
        }

        /// <param name="maxHours">Largest number of hours shown; a longer time shows this many hours.</param>
        public RemainingTimeConverter(int maxHours)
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
