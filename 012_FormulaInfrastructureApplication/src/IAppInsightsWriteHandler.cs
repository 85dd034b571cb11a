/*
 * Decides whether an exception's report should be held back.
 */
using System;

namespace Formula.Infrastructure.ApplicationInsights
{
    public interface IAppInsightsWriteHandler
    {
        bool IsExceedExceptionLimit(Exception exception);

        void Dispose();
    }
}
