/*
 * Defines maintainer kinds; NC carries only overlay arguments, ThirdParty also execution
 * arguments.
 */
using Formula.Data.Attributes;

namespace Formula.Data.Models
{
    public enum GameMaintainerType
    {
        [GameOverlayArguments("NC")]
        NC,
        [GameExecutionArguments("ThirdParty")]
        [GameOverlayArguments("ThirdParty")]
        ThirdParty
    }
}
