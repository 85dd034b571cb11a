namespace Formula.Services.Platform.Data
{
    /// <summary>
    /// Terms Type
    /// </summary>
    public enum TermsType
    {
        /// <summary>
        /// none
        /// </summary>
        None = 0,

        /// <summary>
        /// Nc global terms
        /// </summary>
        NcGlobalTerms = 1,

        /// <summary>
        /// Pc package game terms
        /// </summary>
        PcPackageGameTerms = 2,

        /// <summary>
        /// Eula
        /// </summary>
        Eula = 3,
    }
}
