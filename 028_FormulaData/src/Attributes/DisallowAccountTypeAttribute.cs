/*
 * Stackable field attribute naming an account type to reject; GetDisallowCredentials turns it into
 * the Value strings of the UserCredentialCodeAttribute entries that GetAttributes returns for that
 * type.
 */
using Formula.Core.Extensions;
using Formula.Domain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Formula.Data.Attributes
{

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class DisallowAccountTypeAttribute : Attribute
    {
        public DisallowAccountTypeAttribute(AccountType disallowAccountType)
        {
            DisallowAccountType = disallowAccountType;
        }

        public AccountType DisallowAccountType { get; }

        public IEnumerable<string> GetDisallowCredentials()
        {
            // None returns an empty sequence at once, so no attribute lookup is made for it.
            if (DisallowAccountType == AccountType.None)
                return Enumerable.Empty<string>();

            return DisallowAccountType.GetAttributes<UserCredentialCodeAttribute>().Select(x => x.Value);
        }
    }
}
