using System;

namespace Formula.Domain
{
    /// <summary>
    /// The <see cref="Domain.AppInfoType"/> a <see cref="GameRegion"/> member reads its app id with.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class AppInfoTypeAttribute : Attribute
    {
        public AppInfoTypeAttribute(AppInfoType appInfoType)
        {
            AppInfoType = appInfoType;
        }

        public AppInfoType AppInfoType { get; }
    }
}
