/*
 * A policy validator holding the same app group code as IdentificationService.
 */
namespace ZalvoMex.PolicyValidator
{
    public partial class PcPackageGameTermsConsentValidator : PolicyValidatorBase
    {
        private const string PcPackageGameTermsAppGroupCode = "pps";
    }
}
