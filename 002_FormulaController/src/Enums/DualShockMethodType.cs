/*
 * Names each bridge entry point GamePadHandler binds; the attribute string is both the bridge
 * method name and, with a Delegate suffix, its nested delegate type name.
 */
using Formula.Controller.Attributes;

namespace Formula.Controller.Enums
{
    public enum DualShockMethodType
    {
        [NativeMethodName("StartDS4Controller")] 
        Start = 0x00,
        
        [NativeMethodName("GenerateDeviceList")] 
        AllDeviceCount = 0x01,
        
        [NativeMethodName("GetDSInputBatteryInfo")] 
        BatteryInformation = 0x02,
        
        [NativeMethodName("GetDSInputState")] 
        InputState = 0x03,
        
        [NativeMethodName("SetDSInputState")] 
        SetInputState = 0x04
    }
}
