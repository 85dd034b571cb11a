/*
 * An observable image item for a game. It holds image and fallback URIs, a decoded pixel width, a
 * game pod and id, the loaded bitmap, and an availability flag.
 */
using System.Windows.Media.Imaging;
using Formula.Data.Game;
using Formula.Services.Platform.Helpers;

using ReactiveUI;
using ReactiveUI.Legacy;

namespace ZalvoMex.Models
{
    public sealed class CachedImageItem : ReactiveObject
    {
        private readonly string _imageUri;
        private readonly string _fallbackImageUri;
        private BitmapImage _imageSource;
        private readonly GamePods _gamePod;
        private string _gameId;
        private readonly int _decodePixelWidth;
        private bool _isAvailable;
    }
}
