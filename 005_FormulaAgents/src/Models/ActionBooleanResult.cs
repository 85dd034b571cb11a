/*
 * Always a Success result carrying a boolean, so false in Result is an answer, not a failure.
 */
namespace Formula.Agents.Models
{
    public class ActionBooleanResult : ActionResult
    {
        public ActionBooleanResult(bool result) : base(ActionResultCode.Success)
        {
            Result = result;
        }
        public bool Result { get; }

        public override string ToString()
        {
            return $"Success: {Success}, Result: {Result}";
        }
    }
}
