/*
 * Holds user string values keyed by string; Add refuses null or repeated keys and returns itself
 * so calls chain.
 */
namespace Formula.Infrastructure.MapLogging.Models
{
    /// <summary>
    /// Map user string properties
    /// </summary>
    public class MapUserStringProps : MapPropsBase<MapUserStringProps, string, string>
    {
        /// <inheritdoc />
        public override MapUserStringProps Add(string key, string val)
        {
            AddInternal(key, val);

            return this;
        }
    }
}
