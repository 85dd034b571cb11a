/*
 * Holds one static default instance each for the general, alarm, game, user and controller
 * settings.
 */
using ZalvoMex.Models;

namespace ZalvoMex.Infrastructure;

public static class SettingDefaultValue {
    #region Public Static Readonly Fields

    public static readonly GeneralSetting General;
    public static readonly AlarmSetting Alarm;
    public static readonly GameSetting Game;
    public static readonly UserSetting User;
    public static readonly ControllerSetting Controller;

    #endregion

}
