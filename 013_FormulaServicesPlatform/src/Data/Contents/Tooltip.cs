/*
 * Holds the tooltip entries; TooltipContents stays null if the payload lacks the property.
 */
using System.Collections.Generic;

namespace Formula.Services.Platform.Data.Contents
{
    public class Tooltip
    {
        public IEnumerable<TooltipContent> TooltipContents { get; set; }
    }
}
