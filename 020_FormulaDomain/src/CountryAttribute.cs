using System;

namespace Formula.Attributes
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class CountryAttribute : Attribute
    {
        public CountryAttribute(string country)
        {
            Country = country;
        }

        public string Country { get; }
    }
}
