/*
 * Wraps an ILogHandler, adds the "[LanleDorAgent]" prefix to file output, and attaches the agent
 * manager's IsConnected, Port, HasAccount and IsRunningAgent values to structured entries. The
 * manager is fetched through a delegate on each write, so every entry reflects its state at that
 * moment. If the delegate returns null, entries are written without those values.
 */
using System;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Handlers;
using Formula.Services.Log.Models;
using Formula.Services.Log.Models.Logis;
using Formula.Services.Log.Models.Logis.Payloads;

namespace Formula.Agents.Managers
{
    /// <summary>
    /// Writes agent logs under the "LanleDorAgent" tag and adds the manager's current connection
    /// state to each entry.
    /// </summary>
    public class LanleDorAgentLogger : ILanleDorAgentLogger
    {
        private const string LoggerName = "LanleDorAgent";
        
        private readonly ILogHandler _logHandler;
        /// <summary>
        /// A delegate rather than a stored reference, so the manager does not have to exist when
        /// the logger is built.
        /// </summary>
        private readonly Func<ILanleDorAgentManager> _lanleDorAgentManagerInvoker;

        public LanleDorAgentLogger(ILogHandler logHandler, Func<ILanleDorAgentManager> lanleDorAgentManagerInvoker)
        {
            _logHandler = logHandler ?? throw new ArgumentNullException(nameof(logHandler));
            _lanleDorAgentManagerInvoker = lanleDorAgentManagerInvoker ?? throw new ArgumentNullException(nameof(lanleDorAgentManagerInvoker));
        }

        public void WriteFileLog(string message)
        {
            _logHandler.WriteLog($"[{LoggerName}]{message}", LogType.File);
        }

        public void WriteActionException(LanleDorAgentException exception, string actionName)
        {
            // A null exception is ignored and nothing is written.
            if (exception == null)
            {
                return;
            }

            // Records the action name and the exception's result code next to the agent state.
            var stringProps = new StringProps()
                .Add("Action", actionName)
                .Add("ActionResultCode", exception.ActionResultCode);
            AddLanleDorAgentProps(stringProps);
            
            _logHandler.WriteException(exception, $"[{LoggerName}]{actionName}", stringProps, LogType.File);
        }

        public void WriteLog(ILogisLogPayload payload)
        {
            // Passes no StringProps, so agent state reaches only GamePayload instances; other
            // payload types are written as given.
            AddLanleDorAgentProps(null, payload);
            
            _logHandler.WriteLog(payload);
        }

        /// <summary>
        /// The File target gets the logger-name prefix, then File is removed from the flags so the
        /// remaining targets get the plain page name. For example, File|Error writes
        /// "[LanleDorAgent]page" to the file log and "page" to the error log.
        /// </summary>
        public void WriteLog(string pageName, StringProps stringProps = null, LogType logTypes = LogType.File)
        {
            // Agent state is added to this new StringProps rather than to the caller's argument.
            var newStringProps = new StringProps(stringProps);
            AddLanleDorAgentProps(newStringProps);

            if ((logTypes & LogType.File) == LogType.File)
            {
                _logHandler.WriteLog($"[{LoggerName}]{pageName}", newStringProps, LogType.File);
                // Clearing File stops the next call from writing a second, unprefixed file entry.
                logTypes &= ~LogType.File;
            }

            _logHandler.WriteLog(pageName, newStringProps, logTypes);
        }

        public void WriteException(Exception e, string message, StringProps stringProps = null, LogType logTypes = LogType.Error | LogType.Exception)
        {
            var newStringProps = new StringProps(stringProps);
            AddLanleDorAgentProps(newStringProps);

            _logHandler.WriteException(e, message, newStringProps, logTypes);
        }

        private void AddLanleDorAgentProps(StringProps stringProps, ILogisLogPayload payload = null)
        {
            var lanleDorAgentManager = _lanleDorAgentManagerInvoker?.Invoke();
            if (lanleDorAgentManager is null)
            {
                return;
            }
            
            // Each value is read once, so the props and the payload record the same snapshot even
            // if the manager's state changes between reads.
            var isConnected = lanleDorAgentManager.IsConnected;
            var port = lanleDorAgentManager.Port;
            var hasAccount = lanleDorAgentManager.HasAccount;
            var isRunningAgent = lanleDorAgentManager.IsRunningAgent;

            // On the payload path stringProps is null, so this step is skipped.
            stringProps?
                .Add(nameof(ILanleDorAgentManager.IsConnected), isConnected)
                .Add(nameof(ILanleDorAgentManager.Port), port)
                .Add(nameof(ILanleDorAgentManager.HasAccount), hasAccount)
                .Add(nameof(ILanleDorAgentManager.IsRunningAgent), isRunningAgent);

            // Only GamePayload accepts agent parameters; other payloads pass through untouched.
            if (payload is GamePayload gamePayload)
            {
                gamePayload.SetLanleDorAgentParams(port, isConnected, hasAccount, isRunningAgent);
            }
        }
    }
}
