using Formula.Agents.Models;

namespace Formula.Agents.Actions
{
    /// <summary>
    /// Shared base for update actions: a 60 s timeout, and agent return codes compared as strings.
    /// </summary>
    internal abstract class LanleDorAgentUpdateActionBase : LanleDorAgentActionBase<ActionResult>
    {
	    protected override int ActionTimeoutSeconds { get; } = 60;
	    public override bool IsSequentialRequest { get; }
	    /// <summary>
	    /// The agent reports success as the string "0".
	    /// </summary>
	    protected const string Success = "0";

        protected string CreateHandlerKey(string gameId)
        {
            // The key combines type and game id, so the same action for the same game maps to one
            // handler; for example "LanleDorAgentUpdateStartRequest_g1".
            return $"{GetType().Name}_{gameId}";
        }

        protected void TrySetResult(bool success, string message = null)
        {
            TrySetResult(new ActionResult(success ? ActionResultCode.Success : ActionResultCode.Failure, message));
        }
    }
}
