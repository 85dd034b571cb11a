/*
 * Lets the shared callback wrapper forward native log text to providers.
 */
namespace SolsaRel {
    internal interface IDeviceLogCallback {
        void RaiseLogMessage(string message);
    }
}
