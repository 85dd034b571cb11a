using Formula.Services.Platform.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Data.SecondaryAuth;
using Formula.Services.Platform.Exceptions;
using SolsaRel;

namespace Formula.Services.Platform.Services
{
	using System.Globalization;

	/// <summary>
	/// Device Authentication service.
	/// </summary>
	public class DeviceAuthService : SecondaryAuthService, IDeviceAuthService
	{
		/// <summary>
		/// Starts register device. Register device branches move to BackupAuth. only availability api for register login.
		/// </summary>
		public const string RegisterDeviceStartUri = "/secondary_auth/v1.0/my/devices/register;start";

		/// <summary>
		/// Finishes register device.
		/// </summary>
		public const string RegisterDeviceCompleteUriFormat = "/secondary_auth/v1.0/my/devices/{0}/register;finish";

		/// <summary>
		/// Gets device authentication status.
		/// </summary>
		public const string GetDeviceAuthStatusUri = "/device_auth/v1.0/my/devices";

		/// <summary>
		/// Starts authenticate device.
		/// </summary>
		public const string AuthenticateDeviceStartUri = "/device_auth/v1.0/my/devices/{0}/auth;start";

		/// <summary>
		/// Finishes authenticate device.
		/// </summary>
		public const string AuthenticateDeviceFinishUri = "/device_auth/v1.0/my/devices/{0}/auth;finish";

		/// <summary>
		/// Gets the device auth using status for the specified app group.
		/// </summary>
		public const string GetUseAuthenticateDeviceUri = "/device_auth/v1.0/my/app_groups/{0}/devices";

		/// <summary>
		/// Registers the device finger print.
		/// </summary>
		public const string RegisterDeviceUri = "/device_id/v1.0/devices";

		// authentication provider that communicate to device.
		private readonly IDeviceAuthProvider _authProvider;

		/// <summary>
		/// Initializes a new instance of the <see cref="DeviceAuthService"/> class.
		/// </summary>
		/// <param name="apiGate"></param>
		public DeviceAuthService(ApiGate apiGate)
			: base(apiGate)
		{
			// The provider takes UserId from the base service at construction. Its log events are
			// forwarded through LogArrived for the service's lifetime.
			_authProvider = new DeviceAuthProvider
			{
				UserId = UserId,
			};
			_authProvider.LogArrived += AuthProviderOnLogArrived;
		}

		#region Private Members Accessor

		private DeviceAuthErrorCode LastErrorFromModule
		{
			get { return _authProvider.LastErrorCode; }
		}

		/// <summary>
		/// Gets the last error returned by the api gateway.
		/// </summary>
		[Obsolete]
		private SoltaLorErrorCodes LastErrorFromApiGate
		{
			get { return (SoltaLorErrorCodes)base.LastErrorResult.Error; }
		}

		#endregion

		/// <summary>
		/// Occurs when a log message is arrived from module.
		/// </summary>
		public event EventHandler<LogEntryEventArgs> LogArrived;

		// ------------------------------------
		// device authentication

		/// <summary>
		/// Gets a value of Device Identifier from registry of current operating system. As string, ("XQDPL-XPT-...(snip)").
		/// </summary>
		/// <value>
		/// The device identity. Returns an empty string if cannot acquire a Device Identifier from registry.
		/// </value>
		public string DeviceId
		{
			get
			{
				// empty string is failed.
				return GetDeviceId();
			}
		}

		/// <summary>
		/// Initializes registered device.
		/// </summary>
		/// <returns>Registered flag for this device. returns true if device is registered; otherwise, false.</returns>
		/// <remarks>Please use authentication operation instead of this.</remarks>
		public async Task<bool> IsRegisteredAsync()
		{
			var deviceId = GetDeviceId();
			// Without a local device id, no server call is made.
			if (deviceId.Length <= 0)
				return false;

			var result = await GetDeviceAuthStatusAsync().ConfigureAwait(false);
			if (result == null)
				return false;

			// The match ignores case under the current culture, so a server id in a different case
			// still counts as registered.
			return result.Devices.Any(x => String.Compare(x.Id.ToString(), deviceId, CultureInfo.CurrentCulture, CompareOptions.IgnoreCase) == 0);
		}

		/// <summary>
		/// Indicates device the specified app group is registered.
		/// </summary>
		/// <param name="targetAppGroupCode">App group code for using or not using device auth</param>
		/// <returns>Registered flag for specified app group. return true if device is registered using for specified app group code; otherwise, false.</returns>
		public async Task<bool> IsRegisteredAsync(string targetAppGroupCode)
		{
			// An empty string is rejected with the same ArgumentNullException as null.
			if (string.IsNullOrEmpty(targetAppGroupCode))
				throw new ArgumentNullException(nameof(targetAppGroupCode));

			try
			{
				var result = await GetAsync<DeviceAuthStatusResult>(
					string.Format(GetUseAuthenticateDeviceUri, targetAppGroupCode)).ConfigureAwait(false);

				return result.Used;
			}
			catch (ApiGateException)
			{
				return false;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Compute and register device finger id for per app instance to be applied using Device ID branches to NGM
		/// </summary>
		/// <returns>registered result</returns>
		public async Task<bool> RegisterDeviceFingerIdAsync()
		{
			try
			{
				// The finger id is computed locally and posted. The server's DeviceTag is then
				// stored back through the provider, and the call is true only if that store
				// succeeds.
				var fingerId = _authProvider.GetDeviceFingerId(Appid);
				if (string.IsNullOrEmpty(fingerId))
					return false;

				var request = new DeviceFingerRequest()
				{
					DeviceFingerprint = fingerId
				};

				var response = await PostAsync<DeviceFingerResult>(RegisterDeviceUri, request).ConfigureAwait(false);

				if (response == null || string.IsNullOrEmpty(response.DeviceTag))
					return false;

				var deviceTag = response.DeviceTag;

				return _authProvider.SetDeviceFingerId(deviceTag);
			}
			finally
			{
				_authProvider.Release();
			}
		}

		/// <summary>
		/// Retrieves authentication information for a given user (stored).
		/// </summary>
		/// <returns>List of devices that is using by a given user.</returns>
		public async Task<DeviceAuthStatusResult> GetDeviceAuthStatusAsync()
		{
			// A missing response becomes an empty result, so callers never get null from this
			// method.
			return await GetAsync<DeviceAuthStatusResult>(GetDeviceAuthStatusUri).ConfigureAwait(false) ?? new DeviceAuthStatusResult();
		}

		/// <summary>
		/// Register a device of current device using solsaRelwork.dll (offline), It depends on deviceauth provider.
		/// </summary>
		/// <param name="backupToken">backup token to register.</param>
		/// <param name="deviceName">optional. device name to display in the NGM</param>
		/// <returns>true if the device is registered successfully with a given backup key; otherwise, false.</returns>
		public async Task<DeviceAuthResult> RegisterDeviceAsync(string backupToken, string deviceName)
		{
			// Only null is rejected. An empty backupToken is still sent to the start call.
			if (backupToken == null)
				throw new ArgumentNullException(nameof(backupToken));

			// Registration has three ordered steps: server start, local signing of the server's
			// signatures, and server finish with the signed blocks. Each failure is reported with
			// the error source of its step, the API gateway for server steps and the module for
			// the signing step.
			var deviceResult = await StartRegisterDeviceAsync(backupToken).ConfigureAwait(false);
			if (deviceResult == null)
				return CreateDeviceAuthResult<DeviceAuthResult>(LastErrorFromApiGate);

			var signature = GetRegisteredSignatures(deviceResult);
			if (!signature.Any())
				return CreateDeviceAuthResult<DeviceAuthResult>(LastErrorFromModule);

			var registerRequest = new RegisterDeviceFinishRequest
			{
				DeviceId = deviceResult.DeviceId,
				Description = deviceName,
				Signatures = signature.Select(x => new SignatureRequest
				{
					Id = (int)x.Id,
					Value = x.Block
				})
			};

			// Any exception in the finish call becomes false and is reported from the API
			// gateway's last error.
			if (!await EndRegisterDeviceAsync(registerRequest).ConfigureAwait(false))
				return CreateDeviceAuthResult<DeviceAuthResult>(LastErrorFromApiGate);

			return DeviceAuthResult.Success;
		}

		/// <summary>
		/// Authenticates a device using a stored device key. (that is generated when the device is registered.)
		/// </summary>
		/// <returns>Guid formed session value wrapped by <see cref="DeviceAuthTokenResult"/> class.</returns>
		/// <exception cref="ApiGateException">Failed to request any operation to service api gateway. (or NGM api)</exception>
		public async Task<DeviceAuthTokenResult> AuthenticateAsync()
		{
			var deviceId = GetDeviceId();
			if (string.IsNullOrEmpty(deviceId))
				return CreateDeviceAuthResult<DeviceAuthTokenResult>(LastErrorFromModule);

			var startResponse = await StartAuthenticateAsync(deviceId).ConfigureAwait(false);
			// A start response that carries no signatures counts as an API gateway failure,
			// because there is nothing to sign.
			if (startResponse == null || !startResponse.Signatures.Any())
				return CreateDeviceAuthResult<DeviceAuthTokenResult>(LastErrorFromApiGate);

			var signatures = GetAuthenticatedSignatures(startResponse);
			if (!signatures.Any())
				return CreateDeviceAuthResult<DeviceAuthTokenResult>(LastErrorFromModule);

			var finishResponse = await EndAuthenticateAsync(deviceId, signatures).ConfigureAwait(false);
			if (finishResponse == null)
				return CreateDeviceAuthResult<DeviceAuthTokenResult>(LastErrorFromApiGate);

			// The device is synced locally only after the server accepted the signatures. If the
			// sync fails, the issued token is not returned.
			if (!_authProvider.SyfensaLia())
				return CreateDeviceAuthResult<DeviceAuthTokenResult>(LastErrorFromModule);

			return new DeviceAuthTokenResult(finishResponse.Token);
		}

		/// <summary>
		/// Event handling for auth provider log event.
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">event entry</param>
		private void AuthProviderOnLogArrived(object sender, LogEntryEventArgs e)
		{
			OnLogArrived(e);
		}

		/// <summary>
		/// Occurs when a log is arrived with virtual method.
		/// </summary>
		/// <param name="e">event entry</param>
		protected virtual void OnLogArrived(LogEntryEventArgs e)
		{
			LogArrived?.Invoke(this, e);
		}

		/// <summary>
		/// Exactly one error field is set. Module errors and API gateway errors go to separate
		/// fields depending on which overload is used.
		/// </summary>
		private TResult CreateDeviceAuthResult<TResult>(DeviceAuthErrorCode errorCode)
			where TResult : DeviceAuthResult, new()
		{
			var result = new TResult();
			result.Content.ModuleErrorCode = errorCode;

			return result;
		}

		private TResult CreateDeviceAuthResult<TResult>(SoltaLorErrorCodes errorCode)
			where TResult : DeviceAuthResult, new()
		{
			var result = new TResult();
			result.Content.NPErrorCode = errorCode;

			return result;
		}

		#region HW-PHY Interactions

		private Task<AuthenticateDeviceFinishResult> EndAuthenticateAsync(string deviceId, IEnumerable<Signature> signatures)
		{
			// Signature ids are narrowed to int for the request, and the AppId of this service
			// travels with them.
			var request = new AuthenticateDeviceFinishRequest()
			{
				AppId = Appid,
				Signatures = signatures.Select(x => new SignatureRequest
				{
					Id = (int)x.Id,
					Value = x.Block
				})
			};

			return PostAsync<AuthenticateDeviceFinishResult>(
				string.Format(AuthenticateDeviceFinishUri, deviceId),
				request);
		}

		private IEnumerable<Signature> GetAuthenticatedSignatures(AuthenticateDeviceStartResult start)
		{
			try
			{
				// Any exception from the provider becomes an empty sequence, which
				// AuthenticateAsync reports as a module error.
				return _authProvider.AuthenticateDevice(start.NonceKey, start.Signatures);
			}
			catch (Exception)
			{
				return Enumerable.Empty<Signature>();
			}
		}

		private Task<AuthenticateDeviceStartResult> StartAuthenticateAsync(string deviceId)
		{
			return PostAsync<AuthenticateDeviceStartResult>(string.Format(AuthenticateDeviceStartUri, deviceId));
		}

		private string GetDeviceId()
		{
			// An empty string stands for "no device id" across this class, so callers test its
			// length instead of null.
			if (_authProvider.TryGetDeviceId(out var deviceId))
				return deviceId;

			return string.Empty;
		}

		private Task<RegisterDeviceStartResult> StartRegisterDeviceAsync(string backupToken)
		{
			var start = new RegisterDeviceStartRequest
			{
				DeviceType = DeviceType.PC,
				BackupToken = backupToken
			};

			return PostAsync<RegisterDeviceStartResult>(RegisterDeviceStartUri, start);
		}

		private IEnumerable<Signature> GetRegisteredSignatures(RegisterDeviceStartResult deviceResult)
		{
			try
			{
				// Any exception from the provider becomes an empty sequence, which
				// RegisterDeviceAsync reports as a module error.
				return _authProvider.RegisterDevice(deviceResult.DeviceId, deviceResult.IV, deviceResult.Signatures);
			}
			catch (Exception)
			{
				return Enumerable.Empty<Signature>();
			}
		}

		private async Task<bool> EndRegisterDeviceAsync(RegisterDeviceFinishRequest request)
		{
			try
			{
				// The response body is ignored. Only whether the call throws decides the result.
				await PostAsync<UnitResult>(string.Format(RegisterDeviceCompleteUriFormat, request.DeviceId), request).ConfigureAwait(false);
			}
			catch (Exception)
			{
				return false;
			}

			return true;
		}

		#endregion
	}
}
