namespace Formula.Controller.Enums
{
    public enum HostfxrDelegateType
    {
        /// <summary>
        ///     Given an instance of IClassFactory, create an instance of a COM type 
        ///     This signature corresponds to lpfnGetClassObject of DllGetClassObject
        /// 
        ///  Signature - 'HRESULT (CLSID const& clsid, IID const& iid, void** instance)'
        /// </summary>
        ComActivation = 0,
        
        /// <summary>
        ///    Load the specified assembly into the "isolated" application context
        ///    under a weak name. Types may then be obtained using 'Type.GetType'
        ///    by appending ', [weak name]' to a type name
        /// 
        ///  Signature - 'int (byte const* data, int dataLength)'
        /// </summary>
        LoadInMemoryAssembly = 1,
        
        /// <summary>
        /// Delegate corresponds to hdr->functionPointer of WinRT activation 
        /// This signature corresponds to RoGetActivationFactory from combase.dll.
        /// 
        ///  Signature - 'HRESULT (HSTRING activatableClassId, IID const& iid, void** factory)'
        /// </summary>
        WinrtActivation = 2,
        
        /// <summary>
        /// Delegate corresponds to hdr->functionPointer of COM registration
        /// 
        ///  Signature - 'HRESULT (CLSID const& clsid, HostApplicationInfo const* info, void* reserved)'
        /// </summary>
        ComRegister = 3,
        
        /// <summary>
        /// Delegate corresponds to hdr->functionPointer of COM unregistration
        /// 
        ///  Signature - 'HRESULT (CLSID const& clsid, void* reserved)'
        /// </summary>
        ComUnregister = 4,
        
        /// <summary>
        /// Signature matches LoadAssemblyAndGetFunctionPointerDelegate; this is the only type
        /// requested.
        /// </summary>
        LoadAssemblyAndGetFunctionPointer = 5,
        
        /// <summary>
        /// Values follow hostfxr's hostfxr_delegate_type numbering and must not be renumbered.
        /// </summary>
        GetFunctionPointer = 6
    }
}
