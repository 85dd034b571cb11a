/*
 * Holds the home menu URI for a game's configuration, set once through JSON deserialization.
 */
using Formula.Data.Models;
using Newtonsoft.Json;

namespace Formula.Data.Game
{
    public class GameConfigUris
    {
        [JsonConstructor]
        public GameConfigUris(ContentConfigUri homeMenuUri)
        {
            HomeMenuUri = homeMenuUri;
        }

        public ContentConfigUri HomeMenuUri { get; }
    }
}
