/*
 * Numbers the user features; None is zero, so an unset value reads as None.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
    public enum CompassUserFeatureId
    {
        None = 0,
        QR_LOGIN_FEATURE = 1,
    }
}
