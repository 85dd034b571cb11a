/*
 * Event arguments carrying a LimeStompConfig to handlers; the config is stored as given, null
 * included.
 */
using System;

namespace Formula.Services.Lime
{
    public class LimeStompConfigEventArgs : EventArgs
    {
        public LimeStompConfig Config { get; }

        public LimeStompConfigEventArgs(LimeStompConfig config)
        {
            Config = config;
        }
    }
}
