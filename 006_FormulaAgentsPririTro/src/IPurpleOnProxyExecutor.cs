/*
 * Contract that takes proxy start info plus a flag for whether PurpleOn is supported, and returns
 * a bool.
 */
using Formula.Agents.PririTro.Models;

namespace Formula.Agents.PririTro
{
    public interface IPurpleOnProxyExecutor
    {
        bool Execute(PurpleOnProxyStartInfo info, bool isSupportPurpleOn);
    }
}
