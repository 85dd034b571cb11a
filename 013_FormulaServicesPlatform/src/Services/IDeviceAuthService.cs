/*
 * Contract for device registration, status checks, authentication and approval of secondary-auth
 * sessions, with an event that carries LogEntryEventArgs. IsRegisteredAsync has a second overload
 * that takes a target app group code.
 */
using Formula.Services.Platform.Data.SecondaryAuth;
using SolsaRel;
using System;
using System.Threading.Tasks;

namespace Formula.Services.Platform.Services
{
    public interface IDeviceAuthService
    {
        string DeviceId { get; }
        Task<DeviceAuthStatusResult> GetDeviceAuthStatusAsync();
        Task<DeviceAuthResult> RegisterDeviceAsync(string backupToken, string deviceName);
        Task<bool> IsRegisteredAsync();
        Task<DeviceAuthTokenResult> AuthenticateAsync();
        Task<SecondaryAuthApproveResult> ApproveAsync(string sessionId, SecondaryAuthDetail content);

        Task<bool> IsRegisteredAsync(string targetAppGroupCode);
        Task<bool> RegisterDeviceFingerIdAsync();
        event EventHandler<LogEntryEventArgs> LogArrived;
    }   
}
