/*
 * Adds a login web address to the inherited app id.
 */
namespace Formula.Data.Launcher
{
    public class PbnInfo : AppIdInfo
    {
        public string LoginWebUri { get; set; }
    }
}
