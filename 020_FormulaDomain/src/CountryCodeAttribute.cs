/*
 * Defines an attribute that tags any program element with a country code string.
 */
using System;

namespace Formula.Domain
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class CountryCodeAttribute : Attribute
    {
        #region Constructors

        public CountryCodeAttribute(string countryCode)
        {
            // Null or empty input throws ArgumentNullException, so CountryCode is never null or
            // empty once the attribute is built.
            CountryCode = !string.IsNullOrEmpty(countryCode) ? countryCode : throw new ArgumentNullException(nameof(countryCode));
        }

        #endregion

        #region Properties

        public string CountryCode { get; }

        #endregion
    }
}
