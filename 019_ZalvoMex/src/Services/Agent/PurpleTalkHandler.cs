using System;
using Autofac;
using Formula.Agents.Models;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.Modules;

namespace ZalvoMex.Services.Agent
{
    /// <summary>
    /// Passes talk messages to the receiver.
    /// </summary>
    public class PurpleTalkHandler : IPurpleBoxHandler
    {
        /// <summary>
        /// Lazy, so the receiver is built only when needed.
        /// </summary>
        private readonly Lazy<IPurpleTalkReceiver> _lazyPurpleTalkReceiver;
    }
}
