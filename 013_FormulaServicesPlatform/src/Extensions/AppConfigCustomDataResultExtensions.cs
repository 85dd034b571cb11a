/*
 * Works out a game's play status from app-config custom data and builds a fallback result.
 * GetPlayStatusBy uses the Global1 status only for Global1 builds and otherwise uses the general
 * status.
 */
using System;
using Formula.Data;
using Formula.Data.Game;
using Formula.Data.GameServices;
using Formula.Services.Platform.Data;

namespace Formula.Services.Platform.Extensions
{
    public static class AppConfigCustomDataResultExtensions
    {
        public static PlayStatus GetPlayStatusBy(this AppConfigCustomDataResult result, IGameConfig config)
        {
            if (result == null)
            {
                throw new ArgumentNullException(nameof(result));
            }

            if (config == null)
            {
                throw new ArgumentNullException(nameof(config));
            }

            // PlayStatusGlobal1 is used only when the build scope is Global1 and the value is
            // non-null; any other scope, or a null value, falls through to PlayStatus.
            if (config.GameGlobalBuildScope == GameGlobalBuildScope.Global1)
            {
                if (result.PlayStatusGlobal1 != null)
                {
                    return result.PlayStatusGlobal1.Value;
                }
            }

            return result.PlayStatus;
        }

        /// <summary>
        /// Reads config.IsRelease without a null check, so config must be non-null. A released game
        /// gets Open and any other IsRelease value gets UnpublishedGame; PlayStatusGlobal1 is
        /// always Open.
        /// </summary>
        public static AppConfigCustomDataResult GetDefaultResult(IGameConfig config)
        {
            return new AppConfigCustomDataResult
            {
                PlayStatus = config.IsRelease == true ? PlayStatus.Open : PlayStatus.UnpublishedGame,
                PlayStatusGlobal1 = PlayStatus.Open
            };
        }
    }
}
