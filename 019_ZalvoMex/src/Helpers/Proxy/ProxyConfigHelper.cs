/*
 * Declares WinINet's InternetQueryOption together with the option INTERNET_OPTION_PROXY, for
 * reading proxy settings.
 */
using System;
using System.Runtime.InteropServices;

namespace ZalvoMex.Helpers.Proxy {
    internal class ProxyConfigHelper {

        #region Private Constant Fields

        private const uint InternetOptionProxy = 38;

        #endregion

        #region Methods --> Private

        /// <summary>
        /// A call with a buffer that is too small fails and sets lpdwBufferLength to the size
        /// needed, so a caller can query once for the size and again with a buffer that large.
        /// </summary>
        [DllImport("wininet.dll", CharSet = CharSet.Auto, EntryPoint = "InternetQueryOption", SetLastError = true)]
        private static extern bool InternetQueryOption(IntPtr hInternet, uint dwOption, IntPtr lpBuffer,
            ref int lpdwBufferLength);

        #endregion

    }
}
