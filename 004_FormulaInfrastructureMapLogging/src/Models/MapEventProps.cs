/*
 * Holds event values as string keys with long numbers; Add refuses null or repeated keys and
 * returns itself for chaining.
 */
namespace Formula.Infrastructure.MapLogging.Models
{
    /// <summary>
    /// Map event properties
    /// </summary>
    public class MapEventProps : MapPropsBase<MapEventProps, string, long>
    {
        /// <inheritdoc />
        public override MapEventProps Add(string key, long val)
        {
            AddInternal(key, val);

            return this;
        }
    }
}
