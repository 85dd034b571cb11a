/*
 * Attribute that can be placed on any code element to carry a single language code string.
 */
using System;

namespace Formula.Domain
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class AppLanguageCodeAttribute : Attribute
    {
        public AppLanguageCodeAttribute(string code) { Code = code; }

        public string Code { get; }
    }
}
