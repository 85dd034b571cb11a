/*
 * OS condition for an action item, holding one 64-bit Windows flag.
 */
namespace Formula.Data.Models
{

    public sealed class PurpleScriptRequirementOS
    {
        public bool Is64BitWindows { get; set; }
    }
}
