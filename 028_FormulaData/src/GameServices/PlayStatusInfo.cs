/*
 * Immutable pair of a play status and an optional release date, where a null date means none was
 * given.
 */
using System;

namespace Formula.Data.GameServices
{

    public class PlayStatusInfo
    {
        public PlayStatusInfo(PlayStatus playStatus, DateTime? releaseDate)
        {
            PlayStatus = playStatus;
            ReleaseDate = releaseDate;
        }

        public PlayStatus PlayStatus { get; }

        public DateTime? ReleaseDate { get; }
    }
}
