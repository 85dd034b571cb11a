/*
 * Lists the game pods that LegacyGamePod can resolve. LegacyGamePod uppercases its input and
 * parses it against these member names, so a member name with lowercase letters could never be
 * matched that way. None is the fallback for text that matches no member. Most members carry a
 * Title attribute, but several do not.
 */
using Formula.Core.Attributes;

namespace Formula.Data.Game
{
    /// <summary>
    /// Defined Game Pod
    /// </summary>
    public enum DefinedGamePod
    {
        /// <summary>
        /// None gets the implicit value 0, so default(DefinedGamePod) is None. Each later member's
        /// number follows declaration order.
        /// </summary>
        None,

        [Title("Lineage2M")]
        L2M,

        [Title("Lineage M")]
        LM,

        [Title("Blade & Soul 2")]
        B2,

        [Title("Lineage W")]
        LW,

        [Title("THRONE AND LIBERTY")]
        TL,

        [Title("Hoyeon")] // project
        BSS,

        [Title("Blade & Soul Heroes")]
        HEROES,

        /// <summary>
        /// SDK has no Title attribute, unlike its neighbours.
        /// </summary>
        SDK,

        [Title("Lineage")]
        LIN,

        [Title("Lineage II")]
        LIN2,

        [Title("Aion")]
        AION,

        [Title("Blade & Soul")]
        BNS,

        [Title("LoveBeat")]
        LOVEBEAT,

        [Title("雀龍門M")]
        JRMM,

        [Title("Ratchet ＆ Clank: Rift Apart")]
        RATCHET,

        [Title("Horizon Forbidden West™ Complete Edition")]
        HORIZON,

        [Title("Marvel's Spider-Man Remastered")]
        SPIDERMAN,

        [Title("Marvel's Spider-Man: Miles Morales")]
        SPIDERMANMMORALES,

        [Title("AION2")]
        AION2,

        /// <summary>
        /// The AION2 variants from here through AION2EVENT carry no Title attribute. AION2GTT
        /// carries one.
        /// </summary>
        AION2GPG, //Global PlayGround

        AION2GLOBAL, //GLOBAL Server

        AION2EVENT, //EVENT Server

        [Title("Project A")]
        AION2GTT, //GLOBAL Server

        SKYLINE,

        [Title("Journey of Monarch")]
        JOURNEY,

        [Title("Marvel's Spider-Man 2")]
        SPIDERMAN2,

        [Title("Lost Sword")]
        LOSTSWORD,

        [Title("Time Takers")]
        TIMETAKERS,

        PANTHERA,

        [Title("Lineage Classic")]
        LINEAGECLASSIC,

        [Title("Astonishia Story")]
        ASTRY,

        /// <summary>
        /// GENKO is last, so a member added after it leaves the implicit numbers of all earlier
        /// members unchanged. Inserting a member anywhere else shifts every later number.
        /// </summary>
        [Title("Gensei Suidoken Plus")]
        GENKO
    }
}
