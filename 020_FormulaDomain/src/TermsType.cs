/*
 * Enumerates kinds of terms; None is first, so default(TermsType) is None.
 */
namespace Formula.Domain
{
    public enum TermsType
    {
        None, NcGlobalTerms, PcPackageGameTerms, Eula
    }
}
