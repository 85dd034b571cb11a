/*
 * Turns a box reply into a call on the box receiver by matching the reply's Command to an
 * IPurpleBoxReceiver method name.
 */
using System;
using System.Reflection;
using Autofac;
using Formula.Agents.Models;


namespace ZalvoMex.Services.Agent
{
    public class PurpleBoxHandler : IPurpleBoxHandler
    {
        private Lazy<IPurpleBoxReceiver> _lazyPurpleBoxReceiver;

        public PurpleBoxHandler(Lazy<IPurpleBoxReceiver> lazyPurpleBoxReceiver)
        {
            _lazyPurpleBoxReceiver = lazyPurpleBoxReceiver;
        }

        /// <summary>
        /// The command names the receiver method; its argument is handed on as text.
        /// </summary>
        public void ExecuteFunction(PurpleBoxCommonResponseMessage purpleBoxCommonMessage)
        {
            // The lookup ignores case, so a Command of "getToken" finds GetToken. An unknown
            // Command gives null, and the reply is dropped without error. Arguments is passed as
            // its ToString text, or null. The receiver is resolved from the Lazy only at this
            // first dispatch.
            typeof(IPurpleBoxReceiver).GetMethod(purpleBoxCommonMessage.Command, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase)
                ?.Invoke(_lazyPurpleBoxReceiver.Value, new object[] { purpleBoxCommonMessage.Arguments?.ToString() });
        }
    }
}
