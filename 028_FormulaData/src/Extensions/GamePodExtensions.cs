/*
 * Builds a map from caller-chosen string keys to LegacyGamePod objects, one per DefinedGamePod
 * member, each made from that member's name.
 */
using Formula.Data.Game;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Formula.Data.Extensions
{
    /// <summary>
    /// Game Pod Extensions
    /// </summary>
    public static class GamePodExtensions
    {
        public static IDictionary<string, LegacyGamePod> GetDefinedGamePodDictionary(Func<DefinedGamePod, string> keySelector)
        {
            return Enum
                .GetValues(typeof(DefinedGamePod))
                .OfType<DefinedGamePod>()
                .Select(x => (key: keySelector?.Invoke(x), value: x))
                .Where(x => !string.IsNullOrEmpty(x.key))
                .ToDictionary(x => x.key, x => new LegacyGamePod(x.value.ToString()));
        }
    }
}
