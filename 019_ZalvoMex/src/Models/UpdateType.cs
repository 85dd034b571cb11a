/*
 * Kinds of update: default, required-level or remaining-level, or none.
 */
namespace ZalvoMex.Models
{
    public enum UpdateType
    {
        None,
        Default,
        RequiredLevelUpdate,
        RemainingLevelUpdate,
    }
}
