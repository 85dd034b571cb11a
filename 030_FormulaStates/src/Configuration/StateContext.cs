/*
 * Carries one user object of any reference type. Setting rejects null and replaces any earlier
 * value; getting returns null if none was set or the stored type does not match.
 */
using System;

namespace Formula.States.Configuration
{
    public class StateContext
    {
        #region Fields

        private object _userContext;

        #endregion

        #region Methods

        public void SetUserContext<TUserContext>(TUserContext userContext)
            where TUserContext: class
        {
            _userContext = userContext ?? throw new ArgumentNullException(nameof(userContext));
        }

        public TUserContext GetUserContext<TUserContext>() where TUserContext : class
        {
            return _userContext as TUserContext;
        }

        #endregion
    }
}
