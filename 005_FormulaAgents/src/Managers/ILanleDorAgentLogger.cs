/*
 * Logging contract for the agent layer, covering file lines, action exceptions tagged with an
 * action name, page logs with optional properties, structured payloads and general exceptions. Log
 * type defaults to NSUserProperty.
 */
using Formula.Services.Log.Enums;
using Formula.Services.Log.Models;
using System;
using Formula.Services.Log.Models.Logis;

namespace Formula.Agents.Managers
{
    public interface ILanleDorAgentLogger
    {
        void WriteFileLog(string message);
        void WriteActionException(LanleDorAgentException exception, string actionName);
        void WriteLog(string pageName, StringProps stringProps = null, LogType logTypes = LogType.NSUserProperty);
        void WriteLog(ILogisLogPayload payload);
        void WriteException(Exception e, string message, StringProps stringProps = null, LogType logTypes = LogType.NSUserProperty);
    }
}
