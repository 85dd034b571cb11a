/*
 * Event arguments carrying newly added jobs; the sequence is stored by reference as given, with no
 * copy and no null check.
 */
using System;
using System.Collections.Generic;
using Formula.States.Jobs;

namespace Formula.States.Data
{
    public class StateJobCollectionEventArgs: EventArgs
    {
        #region Constructors

        public StateJobCollectionEventArgs(IEnumerable<IWorkableJob> newItems)
        {
            NewItems = newItems;
        }

        #endregion

        #region Properties

        public IEnumerable<IWorkableJob> NewItems { get; }

        #endregion
    }
}
