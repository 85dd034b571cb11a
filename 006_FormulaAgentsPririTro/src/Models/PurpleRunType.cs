/*
 * Run types; Launcher, the only one, is 1 and types PurpleLoginInfo's Type field.
 */
namespace Formula.Agents.PririTro.Models
{
    public enum PurpleRunType
    {
        Launcher = 1
    }
}
