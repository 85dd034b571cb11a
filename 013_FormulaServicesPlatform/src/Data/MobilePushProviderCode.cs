/*
 * Push providers a device can register with; NPNs is zero and is the push service's default.
 */
namespace Formula.Services.Platform.Data
{
    public enum MobilePushProviderCode
    {
        NPNs,
        APNs,
        GCM
    }
}
