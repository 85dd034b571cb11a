/*
 * Gives each screen area a base key through EntityBase; some bases nest, such as
 * "lc_lobby_pbanner" under "lc_lobby".
 */
using Formula.Infrastructure.LogD.Attributes;

namespace Formula.Infrastructure.LogD.Enums
{
    /// <summary>
    /// No numbers are written, so values follow declaration order from None at 0, and inserting a
    /// member shifts every later value.
    /// </summary>
    public enum EntityDepthType
    {
        [EntityBase("")]
        None,
        [EntityBase("lc_gnb")]
        Gnb,
        [EntityBase("lc_top")]
        Top,
        [EntityBase("lc_config")]
        Config,
        [EntityBase("lc_home")]
        Home,
        [EntityBase("lc_lobby")] 
        Lobby,
        [EntityBase("lc_login")]
        Login,
        [EntityBase("lc_lobby_pbanner")]
        PurpleBanner,
        [EntityBase("lc_lobby_cbtAdvance")]
        CbtAdvance,
        [EntityBase("lc_lobby_cbtProceeding")]
        CbtProceeding,
        [EntityBase("lc_gnb_my")]
        MyGame,
        [EntityBase("lc_lnb")]
        Lnb,
    }
}
