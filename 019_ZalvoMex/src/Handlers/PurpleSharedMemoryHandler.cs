/*
 * Writes values into named shared memory blocks called PURPLE_ plus the key, each 10000 bytes
 * long, and reads them back through the base class. It keeps open only the handle of its last
 * successful write, and closes that handle when a newer write succeeds or when the handler is
 * disposed.
 */
using System;
using Formula.Services.Log.Handlers;
using Newtonsoft.Json;

namespace ZalvoMex.Handlers {
    public class PurpleSharedMemoryHandler : SharedMemoryHandlerBase {

        #region Private Constant Fields

        private const string SharedMemoryPrefix = "PURPLE_";
        private const uint BufferSize = 10000;

        #endregion

        #region Private Fields

        private IntPtr _previousHandle;

        #endregion

        public PurpleSharedMemoryHandler(ILogHandler logHandler) : base(logHandler) {
        }

        #region Methods --> Public

        /// <summary>
        /// Writes the value (a string as it is, anything else as JSON) under PURPLE_ plus the key;
        /// the block of the previous write is released once the new one stands.
        /// </summary>
        public override bool Write<T>(T t, string key = null) {
            string text = t as string ?? JsonConvert.SerializeObject(t);
            // A null key gives the name PURPLE_ alone. A text of 4999 characters plus its
            // terminator fills the 10000 bytes exactly; 5000 characters make WriteText return
            // zero.
            IntPtr handle = WriteText(SharedMemoryPrefix + key, text, BufferSize);
            if (handle == IntPtr.Zero) {
                return false;
            }
            // Closing the old handle only after the new one exists leaves the earlier block in
            // place when this write fails.
            ReleasePreviousHandle();
            _previousHandle = handle;
            return true;
        }

        public override string Read(string key) {
            return ReadText(SharedMemoryPrefix + key);
        }

        #endregion

        #region Methods --> Protected

        protected override void Dispose(bool disposing) {
            ReleasePreviousHandle();
        }

        #endregion

        #region Methods --> Private

        private void ReleasePreviousHandle() {
            if (_previousHandle != IntPtr.Zero) {
                CloseHandle(_previousHandle);
                _previousHandle = IntPtr.Zero;
            }
        }

        #endregion
    }
}
