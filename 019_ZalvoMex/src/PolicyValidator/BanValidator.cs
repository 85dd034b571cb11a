/*
 * A policy validator, one of the PolicyValidatorBase subtypes.
 */
namespace ZalvoMex.PolicyValidator
{
    public partial class BanValidator : PolicyValidatorBase
    {
        private const string AllGameAppsAppGroupCode = "allgameapps";
    }
}
