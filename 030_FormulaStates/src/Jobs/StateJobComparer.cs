/*
 * Treats two jobs as equal when their JobId strings match ordinally; a null on either side, even
 * on both, is unequal, and hashing a null job throws ArgumentNullException.
 */
using System;
using System.Collections.Generic;

namespace Formula.States.Jobs
{
    internal class StateJobComparer
        : IEqualityComparer<IWorkableJob>
    {
        public bool Equals(IWorkableJob x, IWorkableJob y)
        {
            if (x is null)
            {
                return false;
            }

            if (y is null)
            {
                return false;
            }

            return x.JobId.Equals(y.JobId, StringComparison.Ordinal);
        }

        public int GetHashCode(IWorkableJob obj)
        {
            if (obj is null)
            {
                throw new ArgumentNullException(nameof(obj));
            }

            // The default string hash is ordinal, which matches the ordinal comparison in Equals.
            return obj.JobId.GetHashCode();
        }
    }
}
