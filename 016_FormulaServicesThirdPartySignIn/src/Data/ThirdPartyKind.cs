using System.ComponentModel;

namespace Formula.Services.ThirdPartySignIn.Data
{
    /// <summary>
    /// The Description is the provider's path segment on the third-party web server.
    /// </summary>
    public enum ThirdPartyKind
    {
        [Description("facebook")]
        Facebook,

        [Description("google")]
        Google,
    }
}
