/*
 * Drives hostfxr to obtain the runtime's load-assembly-and-get-function-pointer delegate, then
 * uses it to bind static methods of the bridge assembly as native function pointers. All
 * initialization happens in the constructor: it creates a host context, requests the delegate, and
 * closes the context on every path, keeping only the delegate. IsHostfxrLoad reports whether that
 * succeeded, and LoadFunction must be called only when it did, because with a null delegate the
 * invocation throws.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Formula.Controller.Enums;
using Formula.Controller.Models;

namespace Formula.Controller.Hostfxr
{
    public class HostfxrLoader : IDisposable
    {
        public const string HostfxrFileName = "hostfxr.dll";
        
        private readonly string _dllPath;
        private HostfxrDelegates.LoadAssemblyAndGetFunctionPointerDelegate _loadAssemblyAndGetFunction;
        /// <summary>
        /// Assembly-qualified name of the bridge class; every LoadFunction call resolves its
        /// methods on this one type.
        /// </summary>
        private readonly string _nameSpace = "DS4Bridge.DS4Bridge, DS4Bridge";
        private readonly string _rootPath;
        public HostfxrLoader(string rootPath, string dllPath)
        {
            _rootPath  = rootPath;
            _dllPath   = dllPath;
            Initialize();
        }

        /// <summary>
        /// Without a root path the context is initialized from a bare hostfxr.dll name, and
        /// LoadFunction has no assembly path to combine.
        /// </summary>
        public HostfxrLoader()
        {
            Initialize();
        }

        public void Dispose()
        {
            _loadAssemblyAndGetFunction = null;
        }

        private void Initialize()
        {
            // argv holds a single entry, the hostfxr.dll path under the root, which matches the
            // argc of 1 passed below.
            var configFile = new[] { Path.Combine(_rootPath ?? string.Empty, HostfxrFileName) };
            var hostContextHandle = IntPtr.Zero;
            var param                = default(HostfxrParameter);
            if (HostfxrNativeMethods.hostfxr_initialize_for_dotnet_command_line(1, configFile, ref param, out hostContextHandle) != 0
             || hostContextHandle == IntPtr.Zero)
            {
                // The handle is closed on failure as well, and the delegate stays null, so
                // IsHostfxrLoad reports false.
                HostfxrNativeMethods.hostfxr_close(hostContextHandle);
                return;
            }

            var loadAssemblyAndGetFunctionPointerPtr = IntPtr.Zero;

            if (HostfxrNativeMethods.hostfxr_get_runtime_delegate(hostContextHandle, HostfxrDelegateType.LoadAssemblyAndGetFunctionPointer,
                                    out loadAssemblyAndGetFunctionPointerPtr) !=
                0
             || loadAssemblyAndGetFunctionPointerPtr == IntPtr.Zero)
            {
                HostfxrNativeMethods.hostfxr_close(hostContextHandle);
                return;
            }

            _loadAssemblyAndGetFunction = Marshal
                                         .GetDelegateForFunctionPointer<
                                              HostfxrDelegates.LoadAssemblyAndGetFunctionPointerDelegate>(
                                              loadAssemblyAndGetFunctionPointerPtr);

            // Only the delegate outlives this method; the context handle is not kept.
            HostfxrNativeMethods.hostfxr_close(hostContextHandle);
        }

        /// <summary>
        /// True only when both hostfxr calls succeeded and returned non-zero handles.
        /// </summary>
        public bool IsHostfxrLoad() => _loadAssemblyAndGetFunction != null;
        public int LoadFunction(string methodName, string delegateTypeName, out IntPtr delegatePtr)
        {
            delegatePtr = IntPtr.Zero;
            // The assembly path is the root combined with the dll name, for example the root plus
            // DS4Bridge.dll; on success the runtime writes the entry point to delegatePtr and
            // returns 0.
            return _loadAssemblyAndGetFunction(Path.Combine(_rootPath, _dllPath), _nameSpace, methodName, delegateTypeName,
                                              IntPtr.Zero,
                                              out delegatePtr);
            
        }
    }
}
