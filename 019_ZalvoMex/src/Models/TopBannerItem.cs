/*
 * A top banner entry whose equality rests on its id alone, so two banners with the same id compare
 * equal whatever their URIs or images.
 */
using System;

namespace ZalvoMex.Models
{
    public partial class TopBannerItem : IEquatable<TopBannerItem>
    {
        private string _uri;
        private string _imageUri;
        private bool _isNew;
        private bool _isExternal;
        private string _id;

        public string Uri
        {
            get
            {
                return this._uri;
            }
        }

        public bool Equals(TopBannerItem other)
        {
            return other != null && this._id == other._id;
        }
    }
}
