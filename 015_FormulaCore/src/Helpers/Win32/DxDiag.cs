using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Formula.Core.Helpers.Win32
{
    /// <summary>
    /// COM interop for the DirectX diagnostic provider (dxdiagn.dll): the provider coclass, its
    /// IDxDiagProvider interface, IDxDiagContainer and DXDIAG_INIT_PARAMS.
    /// </summary>
    [ComImport]
    [Guid("A65B8071-3BFE-4213-9A5B-491DA4461CA7")]
    public class DxDiag
    {
    }

    [ComImport]
    [Guid("9C6B4CB0-23F8-49CC-A3ED-45A55000A6D2")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDxDiag
    {
        void Initialize(ref DxDiagInitParams initParams);

        void GetRootContainer(out IDxDiagContainer rootContainer);
    }

    [ComImport]
    [Guid("7D0F462F-4064-4862-BC7F-933E5058C10F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDxDiagContainer
    {
        void GetNumberOfChildContainers(out uint count);

        void EnumChildContainerNames(uint index, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder container, uint containerLength);

        void GetChildContainer([MarshalAs(UnmanagedType.LPWStr)] string container, out IDxDiagContainer childContainer);

        void GetNumberOfProps(out uint count);

        void EnumPropNames(uint index, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder propName, uint propNameLength);

        void GetProp([MarshalAs(UnmanagedType.LPWStr)] string propName, out object value);
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct DxDiagInitParams
    {
        public int Size;
        public uint DxDiagHeaderVersion;
        public bool AllowWhqlChecks;
        public IntPtr Reserved;
    }
}
