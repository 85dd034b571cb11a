/*
 * Collapses update modes: Sequential stays Sequential, and every other mode, including undefined
 * values, maps to Direct.
 */
using Formula.Updaters.Data;

namespace Formula.Updaters.Extensions
{
    public static class TinyUpdateModeExtensions
    {
        public static TinyUpdateMode ToLogD(this TinyUpdateMode mode)
        {
            switch (mode)
            {
                case TinyUpdateMode.Sequential:
                    return TinyUpdateMode.Sequential;
                default:
                    return TinyUpdateMode.Direct;
            }
        }
    }
}
