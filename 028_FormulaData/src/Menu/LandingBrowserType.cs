/*
 * Where a landing opens, Default or NewWindow; Default is zero.
 */
namespace Formula.Data.Menu
{
    public enum LandingBrowserType
    {
        Default,
        NewWindow
    }
}
