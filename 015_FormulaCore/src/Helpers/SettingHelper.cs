using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Formula.Core
{
    /// <summary>
    /// Merges lists of JSON properties from several config levels.
    /// </summary>
    public static class SettingHelper
    {
        /// <summary>
        /// All of <paramref name="first"/>, then each property of <paramref name="second"/> whose
        /// name <paramref name="first"/> does not hold, so the left side wins on a clash.
        /// </summary>
        public static IEnumerable<JToken> ConcatLeftPriority(IEnumerable<JToken> first, IEnumerable<JToken> second)
        {
            var names = new HashSet<string>(first.OfType<JProperty>().Select(x => x.Name));
            return first.Concat(second.Where(x => !(x is JProperty property) || !names.Contains(property.Name)));
        }
    }
}
