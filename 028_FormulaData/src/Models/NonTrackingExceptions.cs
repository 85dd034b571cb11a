/*
 * Named error codes with fixed numbers 3010, 6423 and 85001; zero names none.
 */
namespace Formula.Data.Models
{
    public enum NonTrackingExceptions
    {
        NET_ERR_KEY_NOT_FOUND = 3010,
        NET_ERR_PROFILE_CUSTOMER_IDENTITY_NOT_FOUND = 6423,

        NET_ERR_CREATOR_POINT_PARAMETER_ERROR = 85001,
    }
}
