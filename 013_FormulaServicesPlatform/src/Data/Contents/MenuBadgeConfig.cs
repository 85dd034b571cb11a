/*
 * A ribbon badge setting with an optional start and end for its display window.
 */
using System;
using Newtonsoft.Json;
using Formula.Services.Platform.Converters;
using Formula.Data.Menu;

namespace Formula.Services.Platform.Data.Contents
{
    public class MenuBadgeConfig
    {
        public RibbonType RibbonType { get; set; }

        /// <summary>
        /// Both dates go through KSTDateTimeConverter and are nullable, so a missing start or end
        /// leaves null.
        /// </summary>
        [JsonConverter(typeof(KSTDateTimeConverter))]
        public DateTime? RibbonStartDate { get; set; }

        [JsonConverter(typeof(KSTDateTimeConverter))]
        public DateTime? RibbonEndDate { get; set; }

        /// <summary>
        /// A null date prints as empty text in this interpolated string.
        /// </summary>
        public override string ToString()
        {
            return $"RibbonType: {RibbonType}, StartDate: {RibbonStartDate}, EndDate: {RibbonEndDate}";
        }
    }
}
