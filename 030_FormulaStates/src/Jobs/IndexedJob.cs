/*
 * Pairs a workable job with a numeric index and orders such pairs by that index, largest first;
 * InvalidIndex (0) is the default when no index is supplied.
 */
using System;

namespace Formula.States.Jobs
{
    internal class IndexedJob : IComparable<IndexedJob>
    {
        #region Constants

        public const long InvalidIndex = 0;

        #endregion

        internal IndexedJob(IWorkableJob job, long index = InvalidIndex)
        {
            WorkableJob = job ?? throw new ArgumentNullException(nameof(job));
            Index = index;
        }

        #region Properties

        internal long Index { get; set; }

        internal IWorkableJob WorkableJob { get; }

        #endregion

        #region Methods

        public int CompareTo(IndexedJob other)
        {
            if (ReferenceEquals(this, other))
            {
                return 0;
            }

            if (other is null)
            {
                return 1;
            }

            // The order is reversed by comparing other against this: with this.Index 5 and
            // other.Index 3, 3.CompareTo(5) is negative, so this sorts before other.
            return other.Index.CompareTo(Index);
        }

        #endregion
    }
}
