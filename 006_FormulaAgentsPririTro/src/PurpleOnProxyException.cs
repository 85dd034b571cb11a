/*
 * Wraps failures from proxy communication and keeps the original exception as InnerException.
 */
using System;

namespace Formula.Agents.PririTro
{
    public class PurpleOnProxyException : Exception
    {
        public PurpleOnProxyException(string message, Exception exception) : base(message, exception)
        {
        }
    }
}
