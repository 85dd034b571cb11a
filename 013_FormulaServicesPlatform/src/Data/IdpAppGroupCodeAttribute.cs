/*
 * Tags a field with one app group code string; AttributeUsage allows it on fields only.
 */
using System;

namespace Formula.Services.Platform.Data
{
    [AttributeUsage(AttributeTargets.Field)]
    public class IdpAppGroupCodeAttribute : Attribute
    {
        public IdpAppGroupCodeAttribute(string appGroupCode)
        {
            AppGroupCode = appGroupCode;
        }

        public string AppGroupCode { get; }
    }
}
