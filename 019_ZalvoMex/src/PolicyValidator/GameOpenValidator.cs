/*
 * A policy validator that holds a policy notification factory.
 */
namespace ZalvoMex.PolicyValidator
{
    public partial class GameOpenValidator : PolicyValidatorBase
    {
        private IPolicyNotificationFactory _policyNotificationFactory;
    }
}
