/*
 * Maps each ServiceNetwork to its PlatformIdentityProvider, grouping related networks: PreLive
 * with Live, the RC variants, both sandboxes and both OP values. It then reads the identity
 * provider's app group code from an attribute on that mapped value.
 */
namespace Formula.Services.Platform.Extensions
{
    #region Using Directives
    
    using System;
    using Formula.Core;
    using Formula.Core.Extensions;
    using Platform.Data;

    #endregion
    
    public static class ServiceNetworkToIdpExtension
    {
        #region Public Methods

        public static PlatformIdentityProvider ToPlatformIdentityProvider(this ServiceNetwork serviceNetwork)
        {
            switch (serviceNetwork)
            {
                case ServiceNetwork.Live:
                case ServiceNetwork.PreLive:
                    return PlatformIdentityProvider.Live;
                case ServiceNetwork.RC:
                case ServiceNetwork.RC100:
                case ServiceNetwork.RC101:
                    return PlatformIdentityProvider.RC;
                case ServiceNetwork.Sandbox:
                case ServiceNetwork.Sandbox1:
                    return PlatformIdentityProvider.Sandbox;
                case ServiceNetwork.OP:
                case ServiceNetwork.OP1:
                    return PlatformIdentityProvider.OP;
                // Any network not listed throws ArgumentOutOfRangeException, so a new
                // ServiceNetwork value needs a case here before ToIdpAppGroupCode can use it.
                default:
                    throw new ArgumentOutOfRangeException(nameof(serviceNetwork), serviceNetwork, null);
            }
        }
        
        public static string ToIdpAppGroupCode(this ServiceNetwork serviceNetwork)
        {
            // For example, RC101 maps to PlatformIdentityProvider.RC, and the AppGroupCode of the
            // IdpAppGroupCodeAttribute on RC is returned.
            return serviceNetwork.ToPlatformIdentityProvider().GetAttribute<IdpAppGroupCodeAttribute>().AppGroupCode;
        }

        #endregion
    }
}
