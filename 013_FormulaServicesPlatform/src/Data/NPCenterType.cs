/*
 * Numbers the NP center types 1 through 11, with ELRATRO set apart at 24; no member is zero, so
 * default(NPCenterType) is not a named value.
 */
namespace Formula.Services.Platform.Data
{
    /// <summary>
    /// NP centre 타입
    /// </summary>
    public enum NPCenterType
    {
        NCS = 1,

        Tencent = 2,

        NCW = 3,

        LNN = 4,

        Singapore = 5,

        NCJ = 6,

        NCT = 7,

        Sandbox = 8,

        Gamania = 9,

        GNT = 10,

        AsiaMobile = 11,

        ELRATRO = 24
    }
}
