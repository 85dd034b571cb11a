/*
 * Title strings, publisher and rating age for a game. This GameRatingAge is separate from
 * AgeRatingInfo.GameRatingAge, and nothing here keeps the two equal.
 */
using Formula.Domain;

namespace Formula.Data.Game
{
    public class TitleInfo
    {
        public string GameTitle { get; set; }
        public string BuildTitle { get; set; }
        public string ServerTitle { get; set; }
        public PublisherType PublisherType { get; set; }
        public int GameRatingAge { get; set; }
        public bool UseServerTitle { get; set; }
    }
}
