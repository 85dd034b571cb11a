/*
 * Age-rating systems such as ESRB, PEGI and USK, with None as the zero default.
 */
namespace Formula.Data.Game
{
    public enum GameRatingSystem
    {
        None,
        Classlnd,
        ESRB,
        GRAC,
        GSRR,
        IARC,
        IGRS,
        IMDA,
        NMC,
        PEGI,
        RARS,
        USK,
        TL,
        ACB,
    }
}
