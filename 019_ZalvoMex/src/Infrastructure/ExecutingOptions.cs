/*
 * Holds the switches the launcher was started with, filled by the CommandLine parser from each
 * property's Option long name. A bool property is a flag that is true only when its switch
 * appears, and a string property takes the next value. An enum property takes a value parsed into
 * that enum, and a value that names no member is a parse error. The Description attributes come
 * from System.ComponentModel and are not the parser's own help text.
 */
using System.ComponentModel;
using CommandLine;
using Formula.Core;
using Formula.Data.Game;
using Formula.Domain;

namespace ZalvoMex.Infrastructure;

/// <summary>
/// Each property is bound to its switch through its Option long name. A switch that is not given
/// leaves the type's default: false, null or the first enum value.
/// </summary>
public class ExecutingOptions {
    #region Public Fields

    [Option(ExecutingOptionNames.AppGroupCode)]
    [Description("Specifies the app group code")]
    public string AppGroupCode { get; set; }

    /// <summary>
    /// Property names differ from switch names, as here: clear-cache fills IsClearCacheOption.
    /// </summary>
    [Option(ExecutingOptionNames.ClearCacheOption)]
    [Description("Clears cache")]
    public bool IsClearCacheOption { get; set; }

    [Option(ExecutingOptionNames.ClearStorageOption)]
    [Description("Clears storage")]
    public bool IsClearStorage { get; set; }

    [Option(ExecutingOptionNames.AutoRunOption)]
    [Description("Runs as auto mode")]
    public bool IsAutoRunOption { get; set; }

    [Option(ExecutingOptionNames.RestartSignIn)]
    [Description("Restart app when user signed in")]
    public bool IsRestartSignIn { get; set; }

    [Option(ExecutingOptionNames.Uninstall)]
    [Description("Uninstalls App")]
    public bool IsUninstall { get; set; }

    [Option(ExecutingOptionNames.ServiceNetwork)]
    [Description("Specifies the network for test purpose (--service-network live)")]
    public ServiceNetwork ServiceNetwork { get; set; }

    [Option(ExecutingOptionNames.GameDetail)]
    [Description("Opens App with game detail view")]
    public string GameDetail { get; set; }

    /// <summary>
    /// Account, AutoLogin and AccountCountryCode are plain strings, taken as given with no format
    /// check.
    /// </summary>
    [Option(ExecutingOptionNames.Account)]
    [Description("Specifies account for updating idToken (--account user@mail.example)")]
    public string Account { get; set; }

    [Option(ExecutingOptionNames.AutoLogin)]
    [Description("Specifies auto login of service")]
    public string AutoLogin { get; set; }

    /// <summary>
    /// Both account code switches are parsed into enums, unlike the country code.
    /// </summary>
    [Option(ExecutingOptionNames.AccountMarketType)]
    [Description("Specifies account market type")]
    public AccountMarketType AccountMarketType { get; set; }

    [Option(ExecutingOptionNames.AccountCompanyCode)]
    [Description("Specifies account company code")]
    public CompanyCode AccountCompanyCode { get; set; }

    [Option(ExecutingOptionNames.AccountCountryCode)]
    [Description("Specifies account country code for CLI")]
    public string AccountCountryCode { get; set; }

    [Option(ExecutingOptionNames.Background)]
    [Description("Specifies whether running in background")]
    public bool IsBackground { get; set; }

    /// <summary>
    /// Switch game-id fills the property GamePod, and its value is a GamePods member name rather
    /// than a free string.
    /// </summary>
    [Option(ExecutingOptionNames.GameId)]
    [Description("Specifies gameCode")]
    public GamePods GamePod { get; set; }

    [Option(ExecutingOptionNames.GPG)]
    [Description("Specifies whether log gpg message")]
    public bool LogGpg { get; set; }

    #endregion

}
