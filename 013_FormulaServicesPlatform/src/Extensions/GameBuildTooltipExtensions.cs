using System;
using System.Globalization;
using System.Linq;
using Formula.Data.GameServices;
using Formula.Services.Platform.Data.PurpleConsole.KeySets;

namespace Formula.Services.Platform.Extensions
{
    /// <summary>
    /// Resolves user-facing build tooltip messages from Purple Console tooltip key sets.
    /// </summary>
    public static class GameBuildTooltipExtensions
    {
        /// <summary>
        /// Used with the invariant culture, so the output does not change with the user's locale.
        /// </summary>
        private const string OpenDateFormat = "yyyy. MM. dd. HH:mm";

        /// <summary>
        /// Builds the user-facing tooltip message for the provided play status.
        /// </summary>
        /// <param name="tooltipOperator">Purple Console build tooltip operator dictionary.</param>
        /// <param name="playStatus">Current user-facing play status.</param>
        /// <returns>Formatted tooltip message, or null when no message is available.</returns>
        public static string GetTooltipMessage(this GameBuildTooltipOperator tooltipOperator, PlayStatus playStatus)
        {
            // Key is the play status name plus "Message", matched without regard to case.
            var messageKey = $"{playStatus}{nameof(ITooltipMessage.Message)}";
            var message = GetValue(tooltipOperator, messageKey) as string;
            // A value that is missing, empty or not a string means no tooltip.
            if (string.IsNullOrEmpty(message))
            {
                return null;
            }

            var openDateKey = $"{playStatus}{nameof(ITooltipMessage.OpenDate)}";
            // Open date lookup uses the matching "OpenDate" key for the same status.
            var openDate = GetOpenDate(tooltipOperator, openDateKey);
            return ReplaceOpenDateToken(message, openDate);
        }

        private static object GetValue(GameBuildTooltipOperator tooltipOperator, string key)
        {
            if (tooltipOperator?.Values == null)
            {
                return null;
            }

            // With no match, FirstOrDefault yields a default pair whose Value is null. If several
            // keys differ only in case, the first one wins.
            return tooltipOperator.Values
                .FirstOrDefault(x => string.Equals(x.Key, key, StringComparison.OrdinalIgnoreCase))
                .Value;
        }

        private static DateTime? GetOpenDate(GameBuildTooltipOperator tooltipOperator, string key)
        {
            var value = GetValue(tooltipOperator, key);
            // Only a value already stored as a DateTime counts. A date held as a string is
            // ignored.
            if (value is DateTime openDate)
            {
                // ToLocalTime treats Unspecified kind as UTC, so such values are shifted too.
                return openDate.ToLocalTime();
            }

            return null;
        }

        private static string ReplaceOpenDateToken(string message, DateTime? openDate)
        {
            if (!openDate.HasValue)
            {
                return message;
            }

            // Only the exact, case-sensitive "{OpenDate}" token is replaced. Without a date, the
            // token stays in the text as is.
            return message.Replace("{OpenDate}", openDate.Value.ToString(OpenDateFormat, CultureInfo.InvariantCulture));
        }
    }
}
