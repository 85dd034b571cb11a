/*
 * Carries an exception, a name and string properties for an error report.
 */
using System;
using System.Collections.Generic;

namespace ZalvoMex.Messages
{
    public class AppInsightsErrorMessage
    {
        private readonly Exception _exception;
        private readonly string _name;
        private readonly IDictionary<string, string> _properties;
    }
}
