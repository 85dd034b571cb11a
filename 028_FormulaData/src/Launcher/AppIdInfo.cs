/*
 * Carries a single app id; PbnInfo extends it with a login address.
 */
namespace Formula.Data.Launcher
{
    public class AppIdInfo
    {
        public string AppId { get; set; }
    }
}
