namespace Formula.Services.Platform.Data.PurpleConsole.Resources
{
    /// <summary>
    /// Game authentication token type name
    /// </summary>
    public static class GameAuthTokenTypeNames
    {
        /// <summary>
        /// Legacy token only
        /// </summary>
        public const string LegacyOnly = "legacy_only";

        /// <summary>
        /// Modern token only
        /// </summary>
        public const string ModernOnly = "modern_only";

        /// <summary>
        /// Dual support. --> modern or legacy token
        /// </summary>
        public const string DualSupport = "dual_support";
    }

    /// <summary>
    /// OAuth type names.
    /// </summary>
    public static class NcOAuthTypeNames
    {
        /// <summary>
        /// Store
        /// </summary>
        public const string Store = "store";

        /// <summary>
        /// Publishing site
        /// </summary>
        public const string Publishing = "publishing";
    }
}
