using System;

namespace Formula.Attributes
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class LocaleCodeAttribute : Attribute
    {
        public LocaleCodeAttribute(string code)
        {
            Code = code;
        }

        public string Code { get; }
    }
}
