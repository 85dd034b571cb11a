/*
 * A static holder for one GeneralSetting default used for internet cafes.
 */
using ZalvoMex.Models;

namespace ZalvoMex.Infrastructure;

public static class InternetCafeSettingDefaultValue {
    #region Public Static Readonly Fields

    public static readonly GeneralSetting General;

    #endregion
}
