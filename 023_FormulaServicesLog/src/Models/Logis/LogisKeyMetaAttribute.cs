/*
 * Tags a field with a LogisDefinitionCategory; ExceptionPayload.Exception reads it from a
 * LogisLogKeys value to check that key's category.
 */
using System;

namespace Formula.Services.Log.Models.Logis
{
    [AttributeUsage(AttributeTargets.Field)]
    public class LogisKeyMetaAttribute : Attribute
    {
        public LogisKeyMetaAttribute(LogisDefinitionCategory category)
        {
            Category = category;
        }

        public LogisDefinitionCategory Category { get; }
    }
}
