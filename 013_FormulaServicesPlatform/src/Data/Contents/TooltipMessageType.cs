/*
 * Tooltip kinds; GetTooltipMessageType matches TooltipMessage to each Description, or to the
 * member name if there is none.
 */
using System.ComponentModel;

namespace Formula.Services.Platform.Data.Contents
{
    public enum TooltipMessageType
    {
        [Description("없음")]
        None = 0,
        PreInstallMessage = 1,
        PreInstallMessageWithoutOpenDate = 2,
        CanPlayMessage = 3,
        AutomaticallyInstallMessage = 4,
        AutomaticallyInstalledFrom = 5,
        /// <summary>
        /// Also the result whenever TooltipMessage is null or empty.
        /// </summary>
        [Description("직접입력")]
        Custom = 6
    }
}
