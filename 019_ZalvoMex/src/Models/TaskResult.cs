/*
 * A success flag with an optional exception, read through IsSuccessful.
 */
using System;

namespace ZalvoMex.Models
{
    public class TaskResult
    {
        private bool _isSuccessful;
        private Exception _exception;

        public bool IsSuccessful => this._isSuccessful;
    }
}
