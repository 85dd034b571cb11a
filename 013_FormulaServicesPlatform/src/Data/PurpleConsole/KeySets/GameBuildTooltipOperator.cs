/*
 * JsonExtensionData gathers every JSON property into Values, since no other member maps one; the
 * constants name key suffixes and the "{OpenDate}" text token.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.PurpleConsole.KeySets
{
    /// <summary>
    /// Game Build Tooltip Operator
    /// </summary>
    public class GameBuildTooltipOperator
    {
        public const string MessageSuffix = "Message";
        public const string OpenDateSuffix = "OpenDate";
        public const string OpenDateToken = "{OpenDate}";

        [JsonExtensionData]
        public IDictionary<string, object> Values { get; set; }
    }
}
