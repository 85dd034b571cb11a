using System;

namespace Formula.Attributes
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class LanguagePakCodeAttribute : Attribute
    {
        public LanguagePakCodeAttribute(string code)
        {
            Code = code;
        }

        public string Code { get; }
    }
}
