using System;
using System.Globalization;

namespace Formula.Core.Extensions
{
    /// <summary>
    /// Extension class for <see cref="System.DateTime"/>
    /// </summary>
    public static class DateTimeExtensions
    {
        private const string Iso8601StandardFormat = "yyyy-MM-ddTHH:mm:ss.fffK";

        public static DateTime Ceiling(this DateTime dateTime, TimeSpan timeSpan)
        {
            var value = dateTime.Ticks;
            // Rounds up to the next multiple of the span; a Kind of other than Unspecified is
            // lost. A zero span divides by zero.
            return new DateTime(((value + timeSpan.Ticks - 1) / timeSpan.Ticks) * timeSpan.Ticks);
        }

        public static string ToIso8601Standard(this DateTime dateTime)
        {
            // The K specifier adds the offset for local times, Z for UTC and nothing for
            // Unspecified.
            return dateTime.ToString(Iso8601StandardFormat, CultureInfo.InvariantCulture);
        }
    }
}
