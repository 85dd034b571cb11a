/*
 * Settable container for an update version number, a game id and an activity string.
 */
using Formula.Updaters.Data;

namespace Formula.Updaters.Data
{
    public class UpdateTrackProperty
    {
        public int UpdateVersion { get; set; }

        public string GameId { get; set; }

        public string Activity { get; set; }
    }
}
