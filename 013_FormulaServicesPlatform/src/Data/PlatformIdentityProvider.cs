
/*
 * Lists the identity provider environments, Live at zero through OP at three; each carries an
 * IdpAppGroupCode attribute holding its app group code string, which can be read back by
 * reflection.
 */
namespace Formula.Services.Platform.Data
{
    public enum PlatformIdentityProvider
    {
        /// <summary>
        /// live
        /// </summary>
        [IdpAppGroupCode("ncidpw")]
        Live = 0,

        /// <summary>
        /// rc
        /// </summary>
        [IdpAppGroupCode("ncidpw_rc")]
        RC = 1,

        /// <summary>
        /// sandbox
        /// </summary>
        [IdpAppGroupCode("ncidpw_sb")]
        Sandbox = 2,

        [IdpAppGroupCode("ncidpw_op")]
        OP = 3
    }
}
