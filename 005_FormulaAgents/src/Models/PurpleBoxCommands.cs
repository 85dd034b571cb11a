/*
 * Command-name strings for box messages; each value is the camelCase form of its field name, for
 * example GoTo is "goTo".
 */
namespace Formula.Agents.Models
{
    public static class PurpleBoxCommands
    {
        public const string GetToken = "getToken";
        public const string OpenPurpleTalkSetting = "openPurpleTalkSetting";
        public const string OpenSetting = "openSetting";
        public const string SetPushNotifyState = "setPushNotifyState";
        public const string SetPushPosition = "setPushPosition";
        public const string GoTo = "goTo";
    }
}
