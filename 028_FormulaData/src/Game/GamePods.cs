/*
 * Identifies each game the launcher handles. Json.NET writes the members by name, and the Title
 * attribute gives some of them a display name.
 */
using Formula.Core.Attributes;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Formula.Data.Game
{
    /// <summary>
    /// Renaming a member changes its serialized text, so JSON stored under the old name would no
    /// longer match.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum GamePods
    {
        /// <summary>
        /// This is the zero value, so an unset or default GamePods field reads as None.
        /// </summary>
        None = 0,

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

        [Title("Hoyeon")]
        BSS,

        /// <summary>
        /// SDK, USTEST, TACTAN, AION2 and SKYLINE carry no Title attribute.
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

        [Title ("LoveBeat")]
        LOVEBEAT,

        [Title("BATTLE CRUSH")]
        BattleCrush,
        USTEST,

        [Title("雀龍門M")]
        JRMM,
        TACTAN,

        [Title("Ratchet ＆ Clank: Rift Apart")]
        RATCHET,

        [Title("Horizon Forbidden West™ Complete Edition")]
        HORIZON,

        [Title("Marvel's Spider-Man Remastered")]
        SPIDERMAN,

        [Title("Marvel's Spider-Man: Miles Morales")]
        SPIDERMANMMORALES,

        AION2,
        SKYLINE,

        [Title("Journey of Monarch")]
        JOURNEY
    }
}
