/*
 * An abstract base whose subclasses turn an integer error code into a message; it keeps a
 * dictionary from code to text.
 */
using System.Collections.Generic;

namespace ZalvoMex.Helpers {
    public abstract class ErrorMapperBase {

        #region Private Fields

        private IDictionary<int, string> _errorMap;

        #endregion

        #region Methods --> Public Abstract

        public abstract string GetErrorMessage(int code);

        #endregion

    }
}
