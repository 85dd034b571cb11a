/*
 * Mirrors WinINet's INTERNET_OPEN_TYPE values; Direct takes the value 1 implicitly.
 */
namespace ZalvoMex.Helpers.Proxy;

internal enum InternetOpenType {
    PreConfig = 0,
    Direct,
    Proxy = 3,
    PreConfigWithNoAutoProxy = 4
}
