using System;
using Autofac;
using Formula.Agents.Models;

using static ZalvoMex.Services.Agent.PurpleTalkReceiver;

namespace ZalvoMex.Services.Agent
{
    /// <summary>
    /// Passes box messages to the receiver.
    /// </summary>
    public class PurpleBoxHandler : IPurpleBoxHandler
    {
        /// <summary>
        /// Lazy, so the receiver is built only when a message arrives.
        /// </summary>
        private Lazy<IPurpleBoxReceiver> _lazyPurpleBoxReceiver;
    }
}
