/*
 * Token kinds a game requires: legacy only, modern only, or both. LegacyOnly is the zero default.
 */
namespace Formula.Data.Game
{
    public enum RequirementGameTokenType
    {
        LegacyOnly,
        ModernOnly,
        DualSupport
    }
}
