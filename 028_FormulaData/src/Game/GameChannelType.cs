/*
 * Channel kinds for a game; a channel left unset defaults to Development, the zero member.
 */
namespace Formula.Data.Game
{
    public enum GameChannelType
    {
        Development,
        QA,
        UserTest,
        Live
    }
}
