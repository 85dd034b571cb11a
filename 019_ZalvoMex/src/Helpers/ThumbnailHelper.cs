/*
 * Keeps a default user thumbnail path and a default user thumbnail BitmapImage, both static and
 * read-only.
 */
using System.Windows.Media.Imaging;

namespace ZalvoMex.Helpers {
    public static class ThumbnailHelper {

        #region Private Static Fields

        private static readonly string _defaultUserThumbnailPath;
        private static readonly BitmapImage _defaultUserThumbnail;

        #endregion

    }
}
