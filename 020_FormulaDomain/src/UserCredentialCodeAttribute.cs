using System;

namespace Formula.Domain
{
    /// <summary>
    /// The platform's user credential code for an AccountType member.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class UserCredentialCodeAttribute : StringCustomAttribute
    {
        public UserCredentialCodeAttribute(string userCredentialCode) : base(userCredentialCode)
        {
        }
    }
}
