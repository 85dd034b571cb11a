/*
 * Defines an attribute that attaches a string code to any kind of program element, storing the
 * value exactly as passed.
 */
using System;

namespace Formula.Domain
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class CodeAttribute : Attribute
    {
        #region Constructors

        public CodeAttribute(string code)
        {
            Code = code;
        }

        #endregion

        #region Properties

        public string Code { get; }

        #endregion
    }
}
