using System;

namespace Formula.Domain
{
    /// <summary>
    /// Ties an AppLanguage member to the Locale whose codes it uses.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class LocaleAttribute : Attribute
    {
        public LocaleAttribute(Locale locale)
        {
            Locale = locale;
        }

        public Locale Locale { get; }
    }
}
