/*
 * Lets boolean actions complete with a plain bool, which is wrapped in ActionBooleanResult.
 */
namespace Formula.Agents.Actions
{
    using Formula.Agents.Models;

    public abstract class LanleDorAgentBooleanResultActionBase : LanleDorAgentActionBase<ActionBooleanResult>
    {
        protected void TrySetResult(bool result)
        {
            TrySetResult(new ActionBooleanResult(result));
        }
    }
}
