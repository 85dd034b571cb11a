/*
 * Combines two controller sources behind one index space: DualShock controllers reached through a
 * managed DS4Bridge assembly that hostfxr loads into a hosted runtime, and XInput controllers read
 * through Silk.NET. The constructor only starts a WMI watcher that turns device arrival and
 * removal into the two events. Start must then find the bridge, load hostfxr, call the bridge's
 * start function and bind the remaining entry points. Queries try the bridge first and, when it
 * reports failure, fall back to XInput with the index shifted down by the DualShock count the
 * bridge last wrote back. Dispose drops the bridge delegates and stops the watcher.
 */
using System;
using System.IO;
using System.Management;
using System.Runtime.InteropServices;
using Formula.Controller.Attributes;
using Formula.Controller.Enums;
using Formula.Controller.Exceptions;
using Formula.Controller.Extensions;
using Formula.Controller.Hostfxr;
using Formula.Controller.Models;
using Silk.NET.XInput;
using BatteryInformation = Formula.Controller.Models.BatteryInformation;
using Vibration = Formula.Controller.Models.Vibration;

namespace Formula.Controller
{
    public class GamePadHandler : IGamePadHandler
    {
        private const string DualShockBridgeNameSpace = "DS4Bridge";
        private const string DllFileName              = DualShockBridgeNameSpace + ".dll";
        
        private readonly string   _rootPath;
        private readonly XInput   _xinputApi;
        /// <summary>
        /// Passed by ref into every bridge call so the bridge can update it; indices below it
        /// belong to DualShock controllers and the rest map to XInput slots.
        /// </summary>
        private          int      _connectedDualShockCount;
        private          bool     _disposed;
        
        /// <summary>
        /// These stay null until Start binds them; each query checks its delegate and returns
        /// InvalidFunction, or a count of 0, while it is unbound or after Dispose.
        /// </summary>
        private HostfxrDelegates.GenerateDeviceListDelegate  _generateDeviceListFunc;
        private HostfxrDelegates.GetDSInputBatteryInfoDelegate _getDSInputBatteryInfoFunc;
        private HostfxrDelegates.GetDSInputStateDelegate     _getDSInputStateFunc;
        private HostfxrLoader _loader;
        private HostfxrDelegates.SetDSInputStateDelegate     _setDSInputStateFunc;
        private HostfxrDelegates.StartDS4ControllerDelegate  _startDS4ControllerFunc;
        private ManagementEventWatcher _managementEventWatcher;
        /// <summary>
        /// EventType 2 and 3 match DeviceChangedType.Connected and Disconnected; the query has no
        /// device-class filter, so the arrival or removal of any device passes it.
        /// </summary>
        private readonly string _deviceChangedEventQuery = @"SELECT * FROM Win32_DeviceChangeEvent WHERE EventType = 2 or EventType = 3";

        /// <summary>
        /// Any failure, including an empty rootPath, surfaces as GamePadHandlerInitializeException;
        /// the watcher starts here, so connection events can fire before Start is called.
        /// </summary>
        public GamePadHandler(string rootPath)
        {
            try
            {
                if (string.IsNullOrEmpty(rootPath))
                {
                    throw new ArgumentNullException(nameof(rootPath));
                }

                _rootPath  = rootPath;
                _xinputApi = XInput.GetApi();
                WatchControllerConnection();
            }
            catch (Exception e)
            {
                throw new GamePadHandlerInitializeException(e);
            }
        }


        /// <summary>
        /// Checks only for the bridge assembly, not for hostfxr.dll.
        /// </summary>
        public bool HasDllFiles => File.Exists(DllFilePath);
        public string DllFilePath => Path.Combine(_rootPath, DllFileName);
        /// <summary>
        /// Refreshed only when GetGamePadCount is called.
        /// </summary>
        public int ConnectedGamePadCount { get; private set; }
        public int ConnectedDualshockCount => _connectedDualShockCount;

        public event EventHandler GamePadConnected;
        public event EventHandler GamePadDisconnected;
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void Start()
        {
            try
            {
                if (!HasDllFiles)
                {
                    throw new GamePadHandlerStartException("DS4Bridge.dll file is not exist. Target path: " +
                                                           DllFilePath);
                }

                // The hostfxr imports are resolved on their first call, so the root must be on the
                // DLL search path before the loader below calls into hostfxr.dll.
                HostfxrNativeMethods.SetDllDirectory(_rootPath);
                _loader = new HostfxrLoader(_rootPath, DllFileName);
                if (!_loader.IsHostfxrLoad())
                {
                    throw new GamePadHandlerStartException("hostfxr.dll load failed.");
                }

                // Scratch values shared by every LoadFunction call below; each call overwrites
                // them and nothing here reads them afterwards.
                var intPtr            = IntPtr.Zero;
                var loadFunctionResult = 0;
                
                // The start function is the only binding that is required, and it runs before the
                // other entry points are bound.
                LoadFunction<HostfxrDelegates.StartDS4ControllerDelegate>(DualShockBridgeNameSpace, DualShockMethodType.Start , ref _startDS4ControllerFunc, ref loadFunctionResult, ref intPtr);
                if (_startDS4ControllerFunc == null)
                {
                    throw new GamePadHandlerStartException("start ds4 controller function load failed.");
                }

                _startDS4ControllerFunc();
                
                // A failed binding here leaves its field null instead of throwing, so Start can
                // succeed with only some queries available.
                LoadFunction<HostfxrDelegates.GenerateDeviceListDelegate>(DualShockBridgeNameSpace, DualShockMethodType.AllDeviceCount, ref _generateDeviceListFunc, ref loadFunctionResult, ref intPtr);
                LoadFunction<HostfxrDelegates.GetDSInputStateDelegate>(DualShockBridgeNameSpace, DualShockMethodType.InputState, ref _getDSInputStateFunc, ref loadFunctionResult, ref intPtr);
                LoadFunction<HostfxrDelegates.SetDSInputStateDelegate>(DualShockBridgeNameSpace, DualShockMethodType.SetInputState, ref _setDSInputStateFunc, ref loadFunctionResult, ref intPtr);
                LoadFunction<HostfxrDelegates.GetDSInputBatteryInfoDelegate>(DualShockBridgeNameSpace, DualShockMethodType.BatteryInformation, ref _getDSInputBatteryInfoFunc, ref loadFunctionResult, ref intPtr);
            }
            catch (GamePadHandlerStartException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                // Any other failure, such as hostfxr.dll not being found, becomes a
                // GamePadHandlerStartException with the original as its inner exception.
                throw new GamePadHandlerStartException(e);
            }
        }
        
        


        /// <summary>
        /// Index example: with two DualShocks connected, indices 0 and 1 go to the bridge and index
        /// 3 falls back to XInput slot 1. When the bridge fails, the bridge's code is still
        /// returned even if XInput supplied the state.
        /// </summary>
        public GamePadResult GetInputState(int index, out InputState inputState)
        {
            var xInputResult = GamePadResult.InvalidFunction;
            try
            {
                if (_getDSInputStateFunc == null)
                {
                    inputState = default;
                    return GamePadResult.InvalidFunction;
                }

                // The bridge may update the DualShock count through the ref argument, and the
                // fallback below uses that updated value.
                xInputResult = _getDSInputStateFunc((uint)index, out inputState, ref _connectedDualShockCount);
                if (xInputResult != GamePadResult.Success)
                {
                    var xinputIndex = index - ConnectedDualshockCount;
                    // A negative shifted index means the slot belongs to the DualShock range, so
                    // whatever the bridge wrote to inputState is kept.
                    if (xinputIndex > -1)
                        inputState = GetInputStateFromXInput(xinputIndex);
                }
                
                return xInputResult;
            }
            catch (Exception exception)
            {
                // The wrapped result is the bridge's code if the bridge call returned before the
                // failure, otherwise InvalidFunction.
                throw new GamePadHandlerException(xInputResult, exception);
            }
        }
        public int GetGamePadCount()
        {
            // Yields 0 before Start binds the bridge or after Dispose; otherwise the bridge's
            // device-list count, which is also stored in ConnectedGamePadCount.
            ConnectedGamePadCount = _generateDeviceListFunc == null ? 0 : _generateDeviceListFunc();
            return ConnectedGamePadCount;
        }
        /// <summary>
        /// Uses the same index split as GetInputState: Success marks the entry as DualShock,
        /// DeviceNotConnected falls back to XInput at index minus the DualShock count, and any
        /// other code is returned with IsConnected false.
        /// </summary>
        public GamePadResult GetBatteryInfo(int index, out BatteryInformation batteryInformation)
        {
            var xInputResult = GamePadResult.None;
            try
            {
                if (_getDSInputBatteryInfoFunc == null)
                {
                    batteryInformation = default;
                    return GamePadResult.InvalidFunction;
                }

                // GamePad asks for the controller's own battery rather than a headset's.
                var result = _getDSInputBatteryInfoFunc((uint)index, BatteryDeviceType.GamePad, out batteryInformation, ref _connectedDualShockCount);

                // IsConnected is derived from the bridge's result here and overrides any value the
                // bridge wrote.
                batteryInformation.IsConnected = result == GamePadResult.Success;
                switch (result)
                {
                    case GamePadResult.Success:
                        batteryInformation.IsDualShock = true;
                        break;
                    case GamePadResult.InvalidFunction:
                        // This ends in a GamePadHandlerException that the catch below wraps once
                        // more; the carried result stays None because xInputResult is never
                        // reassigned in this method.
                        throw new GamePadHandlerException(xInputResult, new Exception());
                    case GamePadResult.DeviceNotConnected:
                        // The XInput path leaves IsDualShock false and takes IsConnected from
                        // XInput's own result; a negative shifted index returns default, which
                        // reads as disconnected.
                        batteryInformation = GetBatteryInfoFromXInput(index - ConnectedDualshockCount);
                        var xinputIndex = index - ConnectedDualshockCount;
                        if (xinputIndex > -1)
                            batteryInformation = GetBatteryInfoFromXInput(xinputIndex);
                        break;
                }

                return result;
            }
            catch (Exception e)
            {
                throw new GamePadHandlerException(xInputResult, e);
            }
        }
        
        
        private GamePadResult SetInputState(int index, ref Vibration vibration)
        {
            vibration = default;
            var xInputResult = GamePadResult.None;
            try
            {
                if (_setDSInputStateFunc == null)
                {
                    return GamePadResult.InvalidFunction;
                }

                xInputResult = _setDSInputStateFunc((uint)index, ref vibration, ref _connectedDualShockCount);
            }
            catch (Exception exception)
            {
                throw new GamePadHandlerException(xInputResult, exception);
            }

            return xInputResult;
        }

        /// <summary>
        /// Runs only once; nulling the delegates makes later queries return InvalidFunction or 0
        /// instead of calling into the bridge.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            if (disposing)
            {
                // 관리되는 리소스 해제
                _generateDeviceListFunc   = null;
                _getDSInputBatteryInfoFunc   = null;
                _getDSInputStateFunc     = null;
                _setDSInputStateFunc     = null;
                _startDS4ControllerFunc  = null;
                _xinputApi?.Dispose();
                _loader?.Dispose();
                _loader = null;
                if (_managementEventWatcher != null)
                {
                    _managementEventWatcher.EventArrived -= OnEventArrived;
                    _managementEventWatcher.Stop();
                    _managementEventWatcher.Dispose();
                    _managementEventWatcher = null;
                }
            }
            _disposed = true;
        }

        /// <summary>
        /// Builds and starts a WMI watcher for the device-change query, disposing any existing
        /// watcher first.
        /// </summary>
        private void WatchControllerConnection()
        {
            _managementEventWatcher?.Dispose();
            _managementEventWatcher = null;
            _managementEventWatcher = new ManagementEventWatcher(new WqlEventQuery(_deviceChangedEventQuery));
            _managementEventWatcher.EventArrived += OnEventArrived;
            _managementEventWatcher.Start();
        }
        /// <summary>
        /// Events are suppressed only when a loader exists but failed to bind hostfxr; before Start
        /// the loader is null, the comparison is not false, and events still fire. EventType values
        /// other than 2 and 3 are ignored, handlers receive null EventArgs, and any exception is
        /// swallowed here.
        /// </summary>
        private void OnEventArrived(object sender, EventArrivedEventArgs e)
        {
            try
            {
                if (_loader?.IsHostfxrLoad() == false)
                {
                    return;
                }

                switch ((DeviceChangedType)Convert.ToInt32(e.NewEvent.GetPropertyValue("EventType")))
                {
                    case DeviceChangedType.Connected:
                        GamePadConnected?.Invoke(this, null);
                        break;
                    case DeviceChangedType.Disconnected:
                        GamePadDisconnected?.Invoke(this, null);
                        break;
                }
            }
            catch
            {
                
            }
        }
        /// <summary>
        /// Binds one bridge entry point by its attribute name; for Start the type string becomes
        /// DS4Bridge.DS4Bridge+StartDS4ControllerDelegate, DS4Bridge, a delegate type nested in the
        /// bridge class. The method returns silently, leaving targetDelegate unchanged, when the
        /// attribute is missing, hostfxr returns non-zero, or the pointer is null.
        /// </summary>
        private void LoadFunction<TDelegate>(string nameSpace, DualShockMethodType dualShockMethodType, ref TDelegate targetDelegate, ref int loadFunctionResult, ref IntPtr functionPointer) where TDelegate : Delegate
        {
            var methodName = dualShockMethodType.GetAttribute<NativeMethodNameAttribute>()?.MethodName;

            if (methodName == null)
                return;
            
            loadFunctionResult = _loader.LoadFunction(methodName , 
                $"{nameSpace}.{nameSpace}+{methodName}Delegate, {nameSpace}", out functionPointer);
            if (loadFunctionResult != 0 || functionPointer == IntPtr.Zero)
                return;
            
            // TDelegate must match the bridge method's signature, since the pointer is wrapped as
            // that delegate type.
            targetDelegate = Marshal.GetDelegateForFunctionPointer<TDelegate>(functionPointer);

        }
        /// <summary>
        /// Copies XInput's gamepad fields one-to-one into GamePadInput and keeps the packet number;
        /// a negative index yields a zeroed state.
        /// </summary>
        private unsafe InputState GetInputStateFromXInput(int index)
        {
            if (index <= -1)
            {
                return default;
            }
            State state = new State();
            _xinputApi.GetState((uint)index, &state);
            var gamePadInput = new GamePadInput(state.Gamepad.WButtons, state.Gamepad.BLeftTrigger, state.Gamepad.BRightTrigger, state.Gamepad.SThumbLX, state.Gamepad.SThumbLY, state.Gamepad.SThumbRX, state.Gamepad.SThumbRY);
            return new InputState() { PacketNumber = state.DwPacketNumber, GamePad = gamePadInput };
        }

        /// <summary>
        /// Queries device type 0, the gamepad battery; level and type are cast directly because
        /// BatteryLevel and BatteryType use XInput's byte values, and IsDualShock stays false.
        /// </summary>
        private unsafe BatteryInformation GetBatteryInfoFromXInput(int index)
        {
            if (index <= -1)
            {
                return default;
            }
            var        batteryInformation = new Silk.NET.XInput.BatteryInformation();
            var        result  = (GamePadResult)_xinputApi.GetBatteryInformation((uint)index, 0, &batteryInformation);
            return new BatteryInformation() { Level = (BatteryLevel)batteryInformation.BatteryLevel, Type = (BatteryType)batteryInformation.BatteryType, IsConnected = result == GamePadResult.Success };
        }
    }
}
