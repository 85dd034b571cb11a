using ZalvoMex.Services;

namespace ZalvoMex.Models
{
    public partial class TopBannerItem
    {
        /// <summary>
        /// The image and link the top bar banner view shows for this banner.
        /// </summary>
        public MasterBannerImageDataBinding DataBinding { get; set; }
    }
}
