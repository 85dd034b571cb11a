/*
 * Holds a game's rating system, its rating age and the names of the rating systems to display, all
 * as settable data.
 */
namespace Formula.Data.Game
{
    public class AgeRatingInfo
    {
        public GameRatingSystem GameRatingSystem { get; set; }
        public int GameRatingAge { get; set; }
        public string[] GameDisplayRatingSystems { get; set; }
    }
}
