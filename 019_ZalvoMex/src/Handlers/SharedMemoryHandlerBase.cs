/*
 * Base for handlers that pass text between processes through named Win32 file mappings backed by
 * the page file. WriteText creates or opens a named mapping, copies the text in as UTF-16 with a
 * closing zero, drops its view and returns the mapping handle. The caller owns that handle and
 * closes it with the protected CloseHandle. ReadText opens an existing mapping read-only, reads up
 * to the first zero character and closes its own handle. Dispose runs a subclass's Dispose(bool)
 * only once.
 */
using Formula.Services.Log.Handlers;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ZalvoMex.Handlers {
    public abstract class SharedMemoryHandlerBase : ISharedMemoryHandler {

        #region Private Fields

        private ILogHandler _logHandler;
        private bool _isDisposed;

        #endregion

        #region Methods --> Public

        public abstract bool Write<T>(T t, string key = null);
        public abstract string Read(string key);

        #endregion

        #region Constructors

        /// <summary>
        /// A null log handler is accepted, because every log call in this class goes through ?.
        /// </summary>
        protected SharedMemoryHandlerBase(ILogHandler logHandler) {
            _logHandler = logHandler;
        }

        #endregion

        #region Methods --> Public

        /// <summary>
        /// The flag is set before Dispose(true) runs, so a second call returns at once, even one
        /// made from inside Dispose(true).
        /// </summary>
        public void Dispose() {
            if (_isDisposed) {
                return;
            }
            _isDisposed = true;
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Methods --> Protected

        protected virtual void Dispose(bool disposing) {
        }

        /// <summary>
        /// Creates (or opens) the named block and copies the text into it, null terminated. The
        /// mapping lives as long as the returned handle stays open; zero means it failed.
        /// </summary>
        protected IntPtr WriteText(string name, string text, uint size) {
            // Example: "abc" gives 8 bytes, which is three two-byte UTF-16 units plus the two-byte
            // zero, so size must be at least 8.
            byte[] bytes = Encoding.Unicode.GetBytes(text + "\0");
            if (bytes.Length > size) {
                _logHandler?.WriteLog($"[SharedMemory] {name}: {bytes.Length} bytes do not fit in {size}");
                return IntPtr.Zero;
            }
            try {
                // INVALID_HANDLE_VALUE backs the mapping with the page file, and the high size
                // word is zero. If a mapping with this name already exists, its handle is returned
                // instead and the mapping keeps its existing size.
                IntPtr handle = CreateFileMapping(InvalidHandleValue, IntPtr.Zero, PageReadWrite, 0, size, name);
                if (handle == IntPtr.Zero) {
                    return IntPtr.Zero;
                }
                IntPtr view = MapViewOfFile(handle, FileMapAllAccess, 0, 0, (UIntPtr)size);
                if (view == IntPtr.Zero) {
                    // The caller gets zero and has no way to close this handle, so it is closed
                    // here.
                    CloseHandle(handle);
                    return IntPtr.Zero;
                }
                Marshal.Copy(bytes, 0, view, bytes.Length);
                // Only the view is released. The mapping stays alive while the returned handle, or
                // any other handle to it, is open.
                UnmapViewOfFile(view);
                return handle;
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException) {
                _logHandler?.WriteException(e, nameof(WriteText));
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Reads the null-terminated text of the named block; null when no such block exists.
        /// </summary>
        protected string ReadText(string name) {
            try {
                IntPtr handle = OpenFileMapping(FileMapRead, false, name);
                if (handle == IntPtr.Zero) {
                    return null;
                }
                try {
                    // A length of zero maps the whole mapping from its start.
                    IntPtr view = MapViewOfFile(handle, FileMapRead, 0, 0, UIntPtr.Zero);
                    if (view == IntPtr.Zero) {
                        return null;
                    }
                    // Reads UTF-16 up to the first zero character, which is the terminator
                    // WriteText writes.
                    string text = Marshal.PtrToStringUni(view);
                    UnmapViewOfFile(view);
                    return text;
                }
                finally {
                    CloseHandle(handle);
                }
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException) {
                _logHandler?.WriteException(e, nameof(ReadText));
                return null;
            }
        }

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        protected static extern bool CloseHandle(IntPtr handle);

        #endregion

        #region Native

        /// <summary>
        /// Win32 values, in order: INVALID_HANDLE_VALUE, PAGE_READWRITE, FILE_MAP_READ and
        /// FILE_MAP_ALL_ACCESS.
        /// </summary>
        private static readonly IntPtr InvalidHandleValue = new IntPtr(-1);
        private const uint PageReadWrite = 0x04;
        private const uint FileMapRead = 0x0004;
        private const uint FileMapAllAccess = 0x000F001F;

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern IntPtr CreateFileMapping(IntPtr hFile, IntPtr lpAttributes, uint flProtect, uint dwMaximumSizeHigh, uint dwMaximumSizeLow, string lpName);

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern IntPtr OpenFileMapping(uint dwDesiredAccess, bool bInheritHandle, string lpName);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr MapViewOfFile(IntPtr hFileMappingObject, uint dwDesiredAccess, uint dwFileOffsetHigh, uint dwFileOffsetLow, UIntPtr dwNumberOfBytesToMap);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool UnmapViewOfFile(IntPtr lpBaseAddress);

        #endregion
    }
}
