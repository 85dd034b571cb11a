/*
 * Routes a talk-tool reply to IPurpleTalkReceiver by the reply's Command name, the same way
 * PurpleBoxHandler routes box replies.
 */
using System;
using System.Reflection;
using Autofac;
using Formula.Agents.Models;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.Modules;

namespace ZalvoMex.Services.Agent
{
    public class PurpleTalkHandler : IPurpleBoxHandler
    {
        private readonly Lazy<IPurpleTalkReceiver> _lazyPurpleTalkReceiver;

        public PurpleTalkHandler(Lazy<IPurpleTalkReceiver> lazyPurpleTalkReceiver)
        {
            _lazyPurpleTalkReceiver = lazyPurpleTalkReceiver;
        }

        /// <summary>
        /// The command names the receiver method; its argument is handed on as text.
        /// </summary>
        public void ExecuteFunction(PurpleBoxCommonResponseMessage purpleBoxCommonMessage)
        {
            // For example, a Command of "setChattingAlarmCount" with Arguments 3 calls
            // SetChattingAlarmCount("3"). A name that matches no method is ignored. The receiver
            // is created at the first dispatch.
            typeof(IPurpleTalkReceiver).GetMethod(purpleBoxCommonMessage.Command, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase)
                ?.Invoke(_lazyPurpleTalkReceiver.Value, new object[] { purpleBoxCommonMessage.Arguments?.ToString() });
        }
    }
}
