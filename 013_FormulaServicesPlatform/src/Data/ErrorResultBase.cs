/*
 * Holds the common error fields shared by platform error replies. ErrorType has a protected
 * setter, so only derived classes such as CliGateErrorResult set it.
 */
using System.Net;

namespace Formula.Services.Platform.Data
{
	public abstract class ErrorResultBase : IErrorResult
	{
		public string Content { get; set; }
		public int Error { get; set; }
		public int Product { get; set; }
		public int Module { get; set; }
		public int Line { get; set; }
		public string Text { get; set; }
		public Ban Ban { get; set; }
		public HttpStatusCode StatusCode { get; set; }
		public ErrorResultDetail ErrorDetail { get; set; }
		public string ErrorType { get; protected set; }
	}
}
