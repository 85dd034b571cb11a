using System;
using System.Text;
using Formula.Services.Log.Handlers;
using Newtonsoft.Json;
namespace ZalvoMex.Handlers {
    public class PurpleOnSharedMemoryHandler : SharedMemoryHandlerBase {

        #region Private Constant Fields

        /// <summary>
        /// Other processes must open the memory by this exact name, so it must not change.
        /// </summary>
        private const string SharedMemoryName = "PUR_Y2_RUN";

        #endregion

        public PurpleOnSharedMemoryHandler(ILogHandler logHandler) : base(logHandler) {
        }

        #region Methods --> Public

        /// <summary>
        /// Writes the value under the fixed name (or the key when one is given). The block is left
        /// open so the other process can still read it after this call.
        /// </summary>
        public override bool Write<T>(T t, string key = null) {
            string text = t as string ?? JsonConvert.SerializeObject(t);
            uint size = (uint)Encoding.Unicode.GetByteCount(text + "\0");
            return WriteText(key ?? SharedMemoryName, text, size) != IntPtr.Zero;
        }

        public override string Read(string key) {
            return ReadText(key ?? SharedMemoryName);
        }

        #endregion
    }
}
