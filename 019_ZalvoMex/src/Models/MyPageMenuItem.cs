/*
 * A badged menu item that holds a profile nickname, an id, a thumbnail and flags for download and
 * nickname state.
 */
using Formula.Domain;
using ReactiveUI;
using System.Windows.Media.Imaging;

namespace ZalvoMex.Models
{
    public class MyPageMenuItem : PurpleBadgedMenuItem
    {
        private string _purpleProfileNickName;
        private string _purpleProfileId;
        private BitmapImage _purpleProfileThumbnail;
        private bool _isThumbnailDownloadCompleted;
        private bool _hasPurpleProfileNickName;
    }
}
