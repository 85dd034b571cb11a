/*
 * Single-use field attribute holding one execution arguments string, fixed at construction.
 */
using System;

namespace Formula.Data.Attributes
{

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class GameExecutionArgumentsAttribute : Attribute
    {

        public GameExecutionArgumentsAttribute(string arguments)
        {
            // Null is stored as an empty string, so ExecutionArguments is never null.
            ExecutionArguments = arguments ?? string.Empty;
        }

        public string ExecutionArguments { get; }
    }
}
