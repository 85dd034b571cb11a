/*
 * Parses a build's rating text, made of a rating system name, an optional # and comma-separated
 * ages, into a GameRatingSystem value and an age array; the name is matched ignoring case.
 */
using System;
using Formula.Data.Game;
using Formula.Services.Platform.Data.PurpleConsole.KeySets;

namespace Formula.Services.Platform.Extensions
{
    public static class GameBuildRatingExtensions
    {
        public static bool TryGetGameRating(this GameBuildRatingOperator ratingOperator, out GameRatingSystem ratingSystem, out string[] ages)
        {
            ratingSystem = GameRatingSystem.Unknown;
            ages = Array.Empty<string>();
            var splits = ratingOperator?.GameRatingSystem?.Trim()?.Split('#') ?? Array.Empty<string>();
            if (splits.Length <= 0)
            {
                return false;
            }

            if (!Enum.TryParse(splits[0], true, out GameRatingSystem ratingSys))
            {
                return false;
            }

            ratingSystem = ratingSys;
            // Ages are read only when there is exactly one #: "Sys#12,15" gives 12 and 15, while
            // text with no # gives none.
            ages = splits.Length == 2 ? splits[1].Split(',') : Array.Empty<string>();
            return true;
        }
    }
}
