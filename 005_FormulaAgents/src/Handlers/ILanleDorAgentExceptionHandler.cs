/*
 * Receives an exception together with the name of the action it came from.
 */
namespace Formula.Agents.Handlers
{
	public interface ILanleDorAgentExceptionHandler
	{
		void OnException(System.Exception exception, string actionName);
	}
}
