/*
 * Carries a sign-in app identifier string; the base constructor rejects null or empty values.
 */
using System;

namespace Formula.Domain
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class SignInAppIdAttribute : StringCustomAttribute
    {
        public SignInAppIdAttribute(string signInAppId)
          : base(signInAppId)
        {
        }
    }
}
