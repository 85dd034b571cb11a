/*
 * Groups seven profile menu links, each a ProfileUriInfo that stays null until assigned.
 */
namespace Formula.Data.Models
{
    public class Profile
    {
        public ProfileUriInfo Charge { get; set; }
        
        public ProfileUriInfo Present { get; set; }

        public ProfileUriInfo MyPage { get; set; }

        public ProfileUriInfo Content { get; set; }

        public ProfileUriInfo Coupon { get; set; }

        public ProfileUriInfo Security { get; set; }

        public ProfileUriInfo Center { get; set; }
    }

    /// <summary>
    /// Adds a window title to the URI and external flag inherited from UriInfo.
    /// </summary>
    public class ProfileUriInfo : UriInfo
    {
        public string WindowTitle { get; set; }
    }
}
