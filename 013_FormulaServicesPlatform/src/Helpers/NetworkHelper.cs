/*
 * Network utilities covering local IPv4 and host name lookup, network availability, and a one-time
 * fallback for TLS failures. HandleNetworkFallback inspects a failed RestResponse and makes one
 * change, at most once per process for each kind. It either installs a certificate validation
 * callback or changes ServicePointManager.SecurityProtocol through SetSecurityProtocol. It returns
 * true only when it changed a setting. The static flags and _defaultValue are shared process-wide.
 */
namespace Formula.Services.Platform.Helpers
{
    #region Using Directives
    
    using System;
    using System.Linq;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Net.Security;
    using System.Security.Authentication;
    using Formula.Services.Log.Enums;
    using Formula.Services.Log.Handlers;
    using Formula.Services.Log.Models;
    using Formula.Services.Log.Models.Logis.Payloads;
    using RestSharp;
    using Splat;

    #endregion
    
    public static class NetworkHelper
    {
        #region Constants

        /// <summary>
        /// Returned by GetClientIp when the host has no IPv4 address, and by GetClientIpOrDefault
        /// when the lookup failed.
        /// </summary>
        private const string DefaultIp = "127.0.0.1";

        /// <summary>
        /// A Secure Sockets Layer (SSL) security protocol.
        /// <para/>Kept for compatibility and prefer using the system default.
        /// </summary>
        private const SecurityProtocolType FallbackProtocolType = SecurityProtocolType.Tls12;

        #endregion

        #region Static Fields

        /// <summary>
        /// Null until the first SetSecurityProtocol call, which stores the protocols in force at
        /// that time; once non-null, it marks that the first call has happened.
        /// </summary>
        private static SecurityProtocolType? _defaultValue; 
        /// <summary>
        /// One-shot flags: each fallback in HandleNetworkFallback runs at most once per process,
        /// and nothing here resets them.
        /// </summary>
        private static bool _isServerCertificateValidationCallbackChanged;
        private static bool _isSecurityProtocolChanged;

        #endregion

        #region Public Properties

        /// <summary>
        /// True only when the protocol set is exactly Tls12 alone, as set by the second and later
        /// SetSecurityProtocol calls.
        /// </summary>
        public static bool UseFallbackSecurityProtocol => ServicePointManager.SecurityProtocol == FallbackProtocolType;
            
        #endregion

        #region Public Methods

        public static string GetClientIpOrDefault()
        {
            var clientIp = GetClientIp();
            // GetClientIp returns null only after an exception, so this maps that case to
            // DefaultIp as well.
            return !string.IsNullOrEmpty(clientIp)
                ? clientIp
                : DefaultIp;
        }
        
        /// <summary>
        /// IPv6(?), IPv4 중 IPv4로 요청한 IP를 반환함.
        ///
        /// <remarks>
        /// https://stackoverflow.com/questions/6803073/get-local-ip-address
        /// </remarks>
        /// </summary>
        /// <returns></returns>
        public static string GetClientIp()
        {
            try
            {
                // Resolves the machine's own host name and takes the first IPv4 entry, skipping
                // IPv6 addresses.
                var ipv4Address = Dns.GetHostEntry(Dns.GetHostName())
                    .AddressList
                    .FirstOrDefault(c => c.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
                return ipv4Address != null
                    ? ipv4Address.ToString()
                    : DefaultIp;
            }
            catch (Exception)
            {
                // Null here, unlike the DefaultIp above, tells callers that the lookup itself
                // failed.
                return null;
            }
        }

        public static bool IsNetworkAvailable()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        public static bool TryGetLocalHostName(out string hostName)
        {
            hostName = null;
            try
            {
                hostName = Dns.GetHostName();
            }
            catch(Exception)
            {
                // ignored
            }

            // True only when a non-empty name was obtained; any exception leaves hostName null.
            return !string.IsNullOrEmpty(hostName);
        }
        #endregion

        /// <summary>
        /// Works in two modes. The first call records the current protocols in _defaultValue, ORs
        /// every SecurityProtocolType value into them, and clears Ssl3, Tls and Tls11 from that
        /// union. Every later call sets Tls12 alone, which is the value UseFallbackSecurityProtocol
        /// checks for.
        /// </summary>
        public static void SetSecurityProtocol()
        {
            var previousSecurityProtocols = ServicePointManager.SecurityProtocol;
            var logHandler = Locator.Current.GetService<ILogHandler>();
            if (_defaultValue == null)
            {
                _defaultValue = previousSecurityProtocols;
                
                // https://stackoverflow.com/questions/18342051/why-security-protocol-of-my-web-request-resets-to-ssl-3-after-its-set-to-tls-1-1
                previousSecurityProtocols = Enum.GetValues(typeof(SecurityProtocolType))
                    .OfType<SecurityProtocolType>()
                    .Aggregate(
                        previousSecurityProtocols,
                        (current, type) => current | type
                    );
                
                previousSecurityProtocols &= ~(SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls11);
            }
            else
            {
                previousSecurityProtocols = FallbackProtocolType;
            }

            // Logged before the assignment, so the message shows the old value, the new one and
            // the recorded default.
            logHandler?.WriteLog(
                $"[{nameof(NetworkHelper)}] Changed SecurityProtocol: {ServicePointManager.SecurityProtocol} -> {previousSecurityProtocols}(Default: {_defaultValue})",
                LogType.Debug
            );
            ServicePointManager.SecurityProtocol = previousSecurityProtocols;
        }

        #region Public Methods

        /// <summary>
        /// Returns true only when it changed a process-wide setting, with keyName naming the
        /// change; otherwise it returns false with keyName empty. The certificate fallback is
        /// checked first and returns at once, so a single call changes at most one setting.
        /// </summary>
        public static bool HandleNetworkFallback(RestResponse response, 
                                                 ILogHandler logHandler,
                                                 string owner,
                                                 out string keyName,
                                                 bool setFallbackSecurityProtocol = false)
        {
            keyName = string.Empty;
            
            // A disposed-object error ends the check at once, with no logging or changes.
            if (response?.ErrorException is ObjectDisposedException)
            {
                return false;
            }
            
            // All request fields are read null-conditionally, so a null response still reaches the
            // checks and logs null values.
            var uri = response?.Request?.Resource;
            var method = response?.Request?.Method;
            var statusCode = response?.StatusCode;
            var logProps = new StringProps()
                .Add("URI", uri)
                .Add("Method", method)
                .Add("StatusCode", statusCode)
                .Add("Owner", owner);

            // Tests the innermost exception, because the AuthenticationException can be wrapped in
            // outer exceptions.
            if (!_isServerCertificateValidationCallbackChanged
                && GetNestedLastException(response?.ErrorException) is AuthenticationException)
            {
                var previousSecurityProtocols = ServicePointManager.SecurityProtocol;
                // Replaces any existing callback with one that accepts a certificate only when
                // there are no SSL policy errors.
                ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, policyErrors) => policyErrors == SslPolicyErrors.None;
                _isServerCertificateValidationCallbackChanged = true;
                
                logProps.Add("SecurityProtocol", previousSecurityProtocols);
                keyName = "ServerCertificateValidationCallbackChanged";
                logHandler?.WriteLog(keyName, logProps, LogType.Critical);
                logHandler?.WriteLog(
                    MainPayload.ServerCertificateValidationCallbackChanged(
                        method.ToString(),
                        owner,
                        previousSecurityProtocols.ToString(),
                        uri,
                        statusCode.ToString())
                );
                
                return true;
            }

            // Runs only when the caller asks for it, this method has not changed the protocol
            // before, and the protocol is not already Tls12 alone. Because this goes through
            // SetSecurityProtocol, the change is the first-call widening path when _defaultValue
            // is still null, and Tls12 otherwise.
            if (setFallbackSecurityProtocol
                && !_isSecurityProtocolChanged
                && !UseFallbackSecurityProtocol)
            {
                var previousSecurityProtocols = ServicePointManager.SecurityProtocol;
                SetSecurityProtocol();
                var currentSecurityProtocols = ServicePointManager.SecurityProtocol;
                _isSecurityProtocolChanged = true;
                
                logProps
                    .Add("PreviousSecurityProtocols", previousSecurityProtocols)
                    .Add("ChangedSecurityProtocols", ServicePointManager.SecurityProtocol);

                keyName = "TransportLayerSecurityChanged";
                logHandler?.WriteLog(keyName, logProps, LogType.Critical);
                logHandler?.WriteLog(
                    MainPayload.TransportLayerSecurityChanged(
                        method.ToString(),
                        owner,
                        currentSecurityProtocols.ToString(),
                        uri,
                        statusCode.ToString(),
                        previousSecurityProtocols.ToString(),
                        currentSecurityProtocols.ToString())
                );
                
                return true;
            }

            return false;
        }

        /// <summary>
        /// Follows InnerException down to the last one. For example, an outer exception wrapping an
        /// IOException that wraps an AuthenticationException returns the AuthenticationException;
        /// null input returns null.
        /// </summary>
        private static Exception GetNestedLastException(Exception exception)
        {
            if (exception == null)
            {
                return null;
            }

            return GetNestedLastException(exception.InnerException) ?? exception;       
        }

        #endregion
    }
}
