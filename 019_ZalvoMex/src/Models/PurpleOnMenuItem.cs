/*
 * A module menu item that adds a status of its own.
 */
using Formula.Agents.PririTro.Models;
using ReactiveUI;

namespace ZalvoMex.Models
{
    public class PurpleOnMenuItem : PurpleModuleMenuItem
    {
        private PurpleOnStatus _purpleOnStatus;
    }
}
