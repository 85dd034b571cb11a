/*
 * Launcher app setting flags; AutoRun stays true unless a value sets it false.
 */
namespace Formula.Data.Launcher
{
    public class AppSettingEnableInfo
    {
        public bool AutoRun { get; set; } = true;
    }
}
