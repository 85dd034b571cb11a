/*
 * Single-use field attribute holding one boolean, exposed as Value through ICustomAttribute<bool>
 * so code typed against that interface can read it.
 */
using Formula.Domain;
using System;

namespace Formula.Data.Attributes
{

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class IsPolicyPendingStatusAttribute : Attribute, ICustomAttribute<bool>
    {
        public IsPolicyPendingStatusAttribute(bool isPolicyPendingStatus)
        {
            Value = isPolicyPendingStatus;
        }

        public bool Value { get; }
    }
}
