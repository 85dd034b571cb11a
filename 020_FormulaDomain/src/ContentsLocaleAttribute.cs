/*
 * Defines an attribute that tags any program element with a locale code string, stored as passed
 * with no check for null or empty.
 */
using System;

namespace Formula.Domain
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class ContentsLocaleAttribute : Attribute
    {
        #region Constructors

        public ContentsLocaleAttribute(string localeCode)
        {
            LocaleCode = localeCode;
        }

        #endregion

        #region Properties

        public string LocaleCode { get; }

        #endregion
    }
}
