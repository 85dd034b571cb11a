/*
 * Mirrors WinINet's INTERNET_PROXY_INFO: the access type, the proxy list and the bypass list.
 */
namespace ZalvoMex.Helpers.Proxy;

internal struct InternetProxyInfo {
    #region Public Fields

    public InternetOpenType AccessType;
    public string ProxyAddress;
    public string ProxyBypass;

    #endregion

}
