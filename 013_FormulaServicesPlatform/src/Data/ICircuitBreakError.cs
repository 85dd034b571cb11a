/*
 * Lets an error report its HTTP status code and whether it counts as a circuit break.
 */
using System.Net;

namespace Formula.Services.Platform.Data
{
	public interface ICircuitBreakError
	{
		HttpStatusCode StatusCode { get; }

		bool IsCircuitBreakError { get; }
	}
}
