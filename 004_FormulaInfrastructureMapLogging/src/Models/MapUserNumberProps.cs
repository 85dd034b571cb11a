/*
 * Holds user number values keyed by string; Add refuses null or repeated keys and returns itself
 * so calls chain.
 */
namespace Formula.Infrastructure.MapLogging.Models
{
    /// <summary>
    /// Map user number properties
    /// </summary>
    public class MapUserNumberProps : MapPropsBase<MapUserNumberProps, string, long>
    {
        /// <inheritdoc />
        public override MapUserNumberProps Add(string key, long val)
        {
            AddInternal(key, val);

            return this;
        }
    }
}
