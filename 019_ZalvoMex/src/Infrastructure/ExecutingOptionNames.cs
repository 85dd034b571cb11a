/*
 * Long switch names kept as constants, because attribute arguments such as those on
 * ExecutingOptions accept only compile-time constants.
 */
namespace ZalvoMex.Infrastructure;

/// <summary>
/// Option long names, given on the command line after "--"; each one names the switch of its
/// ExecutingOptions property.
/// </summary>
public static class ExecutingOptionNames {
    public const string ClearCacheOption = "clear-cache";
    public const string ClearStorageOption = "clear-storage";
    /// <summary>
    /// Binds to IsAutoRunOption, a flag that is true when the switch is present.
    /// </summary>
    public const string AutoRunOption = "auto-run";
    public const string RestartSignIn = "restart-sign-in";
    public const string Uninstall = "uninstall";
    /// <summary>
    /// Takes a ServiceNetwork member name, such as live.
    /// </summary>
    public const string ServiceNetwork = "service-network";
    public const string AppGroupCode = "app-group-code";
    public const string GameDetail = "game-detail";
    public const string Account = "account";
    public const string AutoLogin = "auto-login";
    public const string AccountMarketType = "account-market-type";
    public const string AccountCompanyCode = "account-company-code";
    public const string AccountCountryCode = "account-country-code";
    public const string Background = "background";
    /// <summary>
    /// Binds to the GamePod property, not to a property named GameId.
    /// </summary>
    public const string GameId = "game-id";
    /// <summary>
    /// Binds to LogGpg.
    /// </summary>
    public const string GPG = "gpg";
}
