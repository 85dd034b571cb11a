using Formula.Core.Attributes;

namespace Formula.Core.Browsers
{
    /// <summary>
    /// Browsers the launcher can open a page in. ProgId maps the user's https choice to a kind;
    /// the priorities order the kinds that are tried.
    /// </summary>
    public enum ExternalBrowserKind
    {
        [MainBrowserPriority(2)]
        [ThirdPartyBrowserPriority(2)]
        Default,

        [ProgId("ChromeHTML")]
        [MainBrowserPriority(0)]
        [ThirdPartyBrowserPriority(0)]
        Chrome,

        [ProgId("MSEdgeHTM")]
        [MainBrowserPriority(1)]
        [ThirdPartyBrowserPriority(1)]
        Edge,

        FallbackEdge,

        [ProgId("AppXq0fevzme2pys62n3e0fbqa7peapykr8v")]
        LegacyEdge,

        [ProgId("FirefoxURL")]
        Firefox,

        [ProgId("IE.HTTPS")]
        InternetExplorer,

        [ProgId("WhaleHTML")]
        Whale,

        Error_InternetExplorer,
    }
}
