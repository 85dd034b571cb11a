/*
 * Policy platform, Mobile or PC; an unset value means Mobile.
 */
namespace Formula.Data.Game
{
    public enum GamePolicyType
    {
        Mobile,
        PC,
    }
}
