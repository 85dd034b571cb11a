/*
 * One tooltip entry: an id, a text key, the resolved text and a visibility flag.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Contents
{
    public class TooltipContent
    {
        public string Id { get; set; }
        /// <summary>
        /// TooltipTextKey is read from the JSON key tooltipContent, while TooltipText binds by its
        /// own name.
        /// </summary>
        [JsonProperty("tooltipContent")]
        public string TooltipTextKey { get; set; }
        public string TooltipText { get; set; }
        public bool TooltipVisible { get; set; }

        public override string ToString()
        {
            return $"[Id: {Id}][TooltipTextKey: {TooltipTextKey}][TooltipText: {TooltipText}][TooltipVisible: {TooltipVisible}]";
        }
    }
}
