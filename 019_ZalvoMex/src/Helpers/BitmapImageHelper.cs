/*
 * Holds a ConcurrentDictionary that maps a Uri to a BitmapImage and can be used from several
 * threads.
 */
using System;
using System.Collections.Concurrent;
using System.Windows.Media.Imaging;

namespace ZalvoMex.Helpers;

public static class BitmapImageHelper {

    #region Private Static Fields

    private static readonly ConcurrentDictionary<Uri, BitmapImage> _cachedBitmapImages;

    #endregion

}
