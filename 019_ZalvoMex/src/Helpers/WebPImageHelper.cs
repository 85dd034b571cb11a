/*
 * Keeps a ConcurrentDictionary of cached image items per game pod, a download service and a log
 * handler, plus the markers of the RIFF WebP header.
 */
using System.Collections.Concurrent;
using Formula.Data.Game;
using Formula.Services.Log.Handlers;
using ZalvoMex.Models;
using ZalvoMex.Services;

namespace ZalvoMex.Helpers;

public static class WebPImageHelper {

    #region Private Constant Fields

    /// <summary>
    /// A WebP file opens with RIFF, then a four-byte little-endian size, then WEBP, for 12 bytes in
    /// all.
    /// </summary>
    private const int RiffWebPFileHeaderLength = 12;
    private const string RiffContainerHeader = "RIFF";
    private const string WebPTypeHeader = "WEBP";

    #endregion

    #region Private Static Readonly Fields

    private static readonly ConcurrentDictionary<GamePods, CachedImageItem> _cached;

    #endregion

    #region Private Static Fields

    private static IDownloadService _downloadService;
    private static ILogHandler _logHandler;

    #endregion

}
