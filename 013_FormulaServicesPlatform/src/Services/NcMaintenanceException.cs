/*
 * An exception that wraps an inner exception with a message and adds no members.
 */
using System;

namespace Formula.Services.Platform.Services
{
    public class NcMaintenanceException : Exception
    {
        public NcMaintenanceException(string message, Exception exception) : base(message, exception)
        {
        }
    }
}
