using System;
using Formula.Domain;

namespace Formula.Data.Models
{
    /// <summary>
    /// Country locale and default interface language of a <see cref="ServiceRegionType"/> member.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class ServiceRegionAttribute : Attribute
    {
        public ServiceRegionAttribute(Locale locale, AppLanguage appLanguage)
        {
            Locale = locale;
            AppLanguage = appLanguage;
        }

        public Locale Locale { get; }

        public AppLanguage AppLanguage { get; }
    }
}
