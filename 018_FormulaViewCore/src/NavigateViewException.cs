/*
 * Exception whose message is either the given text or the full name of a view model type.
 */
using System;

namespace Formula.View.Core
{
    /// <summary>
    /// Navigation View Exception
    /// </summary>
    public class NavigateViewException : Exception
    {
        public NavigateViewException(string message) : base(message)
        {
        }

        /// <summary>
        /// A null type passes a null message to the base exception.
        /// </summary>
        public NavigateViewException(Type viewModelType) : base(viewModelType?.FullName)
        {
        }
    }
}
