using System;
using System.Runtime.InteropServices;
using Formula.Controller.Enums;
using Formula.Controller.Models;

namespace Formula.Controller.Hostfxr
{
    /// <summary>
    /// Signatures must match the bridge's methods and the delegate types it declares, because the
    /// pointers are bound by name through hostfxr.
    /// </summary>
    public class HostfxrDelegates
    {
        public delegate int GenerateDeviceListDelegate();

        /// <summary>
        ///     Get Controller Battery info
        /// </summary>
        /// <param name="index">
        ///     0 ~ (N-1)
        /// </param>
        /// <param name="batteryDeviceType"> GamePad = 0, HeadSet = 1 </param>
        /// <param name="batteryInfo">battery level and battery type</param>
        /// <param name="dualShockCount"> Connected Dualshock Controller Counts</param>
        /// <returns> 0 : operation succeeded, 1167 : no controller </returns>
        public delegate GamePadResult GetDSInputBatteryInfoDelegate(uint index, BatteryDeviceType batteryDeviceType,
                                                                 out BatteryInformation batteryInfo,
                                                                 ref int dualShockCount);

        /// <summary>
        ///     Get Controller stick and trigger info
        /// </summary>
        /// <param name="index">
        ///     0 ~ (N-1)
        /// </param>
        /// <param name="inputState">GamePad Inputs</param>
        /// <param name="dualShockCount"> Connected Dualshock Controller Counts</param>
        /// <returns> 0 : operation succeeded, 1167 : no controller </returns>
        public delegate GamePadResult GetDSInputStateDelegate(uint index, out InputState inputState, ref int dualShockCount);

        /// <summary>
        /// Mirrors hostfxr's load_assembly_and_get_function_pointer; reserved must be zero.
        /// </summary>
        public delegate int LoadAssemblyAndGetFunctionPointerDelegate(
            [MarshalAs(UnmanagedType.LPTStr)] string assemblyPath,
            [MarshalAs(UnmanagedType.LPTStr)] string typeName,
            [MarshalAs(UnmanagedType.LPTStr)] string methodName,
            [MarshalAs(UnmanagedType.LPTStr)] string delegateTypeName,
            IntPtr reserved,
            out IntPtr delegatePtr);

        /// <summary>
        ///     Set Vibration State
        /// </summary>
        /// <param name="index">
        ///     0 ~ (N-1)
        /// </param>
        /// <param name="vibration">vibration info (lMotor, rMotor)</param>
        /// <param name="dualShockCount"> connected Dualshock Controller Counts</param>
        /// <returns> 0 : operation succeeded, 1167 : no controller </returns>
        public delegate GamePadResult SetDSInputStateDelegate(uint index, ref Vibration vibration, ref int dualShockCount);


        public delegate int StartDS4ControllerDelegate();
    }
}
