/*
 * Json.NET converter that writes and reads dates in one fixed millisecond-precision pattern.
 */
using Newtonsoft.Json.Converters;

namespace Formula.Infrastructure.MapLogging.Converters
{
    public class MapDateTimeConverter : IsoDateTimeConverter
    {
        public MapDateTimeConverter()
        {
            // Uses a 24-hour clock with no zone offset, and reading expects this exact layout.
            DateTimeFormat = "yyyy-MM-dd HH:mm:ss.fff";
        }
    }
}
