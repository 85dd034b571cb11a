/*
 * Exception that carries an ActionResultCode and appends it to the message, so "Start failed" with
 * code X reads "Start failed, code: X"; the second constructor also keeps the inner exception.
 */
using Formula.Agents.Models;

namespace Formula.Agents
{
    public class LanleDorAgentException : System.Exception
    {
        public LanleDorAgentException(string message, ActionResultCode actionResultCode)
            : base($"{message}, code: {actionResultCode}")
        {
            ActionResultCode = actionResultCode;
        }

        public LanleDorAgentException(string message, System.Exception exception, ActionResultCode actionResultCode)
            : base($"{message}, code: {actionResultCode}", exception)
        {
            ActionResultCode = actionResultCode;
        }

        /// <summary>
        /// Read by LanleDorAgentLogger.WriteActionException, which logs it as a separate property.
        /// </summary>
        public ActionResultCode ActionResultCode { get; }
    }
}
