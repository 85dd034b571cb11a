/*
 * Maps a game group's code to a game family and to a display title. Each Is* method passes a fixed
 * list of codes to IsMatch, which compares them with the group's GameCode by exact,
 * case-insensitive ordinal equality. A null group or a null code therefore always gives false.
 * GetContiGamePod runs those checks in a fixed order and returns the title of the first match, or
 * null when none match. The helper keeps no state, so calls can come in any order.
 */
using System;
using System.Linq;

namespace Formula.Data.Game
{
    public static class GameCodeHelper
    {
        /// <summary>
        /// Shared by every Is* check; the params array lists the candidate codes for one family.
        /// </summary>
        private static bool IsMatch(GameGroupInfo gameGroupInfo, params string[] gameCodes)
        {
            // The null-conditional access and the null check stop the call before Any runs, so a
            // null group or a missing code gives false instead of throwing. OrdinalIgnoreCase
            // means "L2M" and "l2m" both pass the first family check.
            return gameGroupInfo?.GameCode != null && gameCodes.Any(code => string.Equals(gameGroupInfo.GameCode, code, StringComparison.OrdinalIgnoreCase));
        }

        public static bool IsLineage2M(GameGroupInfo gameGroupInfo)
        {
            // Regional variants of one family are listed as separate codes, because matching is
            // whole-string and never by prefix; a new variant needs its own code in this list.
            return IsMatch(gameGroupInfo, "l2m", "l2mncj", "l2mnct", "l2mnu", "l2mru", "l2msa");
        }

        public static bool IsLineageM(GameGroupInfo gameGroupInfo)
        {
            return IsMatch(gameGroupInfo, "lmj", "lms", "lmt");
        }

        public static bool IsLineageW(GameGroupInfo gameGroupInfo)
        {
            return IsMatch(gameGroupInfo, "linw", "linwsa");
        }

        public static bool IsTL(GameGroupInfo gameGroupInfo)
        {
            return IsMatch(gameGroupInfo, "tl");
        }

        /// <summary>
        /// The "twice" code has no branch in GetContiGamePod, so a group that passes only this
        /// check gets a null title there.
        /// </summary>
        public static bool IsSdk(GameGroupInfo gameGroupInfo)
        {
            return IsMatch(gameGroupInfo, "twice");
        }

        public static bool IsLineage(GameGroupInfo gameGroupInfo)
        {
            return IsMatch(gameGroupInfo, "lin", "linncj", "linnct");
        }

        public static bool IsLineage2(GameGroupInfo gameGroupInfo)
        {
            return IsMatch(gameGroupInfo, "lin2", "lin2ncj", "lin2nct", "lin2ncw");
        }

        public static bool IsAion(GameGroupInfo gameGroupInfo)
        {
            return IsMatch(gameGroupInfo, "aion", "aionncj", "aionnct", "aionncw");
        }

        public static bool IsBNS(GameGroupInfo gameGroupInfo)
        {
            return IsMatch(gameGroupInfo, "bns", "bnsncj", "bnsnct", "bnsncw");
        }

        public static bool IsLoveBeat(GameGroupInfo gameGroupInfo)
        {
            return IsMatch(gameGroupInfo, "lovebeat");
        }

        public static bool IsJrmm(GameGroupInfo gameGroupInfo)
        {
            return IsMatch(gameGroupInfo, "janryumonJP");
        }

        public static bool IsRatchet(GameGroupInfo gameGroupInfo)
        {
            return IsMatch(gameGroupInfo, "p2plu");
        }

        public static bool IsHorizon(GameGroupInfo gameGroupInfo)
        {
            return IsMatch(gameGroupInfo, "p2hfw");
        }

        public static bool IsSpiderMan(GameGroupInfo gameGroupInfo)
        {
            return IsMatch(gameGroupInfo, "p2spm");
        }

        public static bool IsSpiderManMilesMorales(GameGroupInfo gameGroupInfo)
        {
            return IsMatch(gameGroupInfo, "p2smm");
        }

        public static bool IsAion2(GameGroupInfo gameGroupInfo)
        {
            // Because matching is exact, "aion2_tw" or "AION2_TW" matches here but not in IsAion.
            // "aion2global" matches neither this check nor IsAion and has its own method.
            return IsMatch(gameGroupInfo, "aion2", "aion2_tw");
        }

        public static bool IsAion2Global(GameGroupInfo gameGroupInfo)
        {
            return IsMatch(gameGroupInfo, "aion2global");
        }

        /// <summary>
        /// Like IsSdk, this check has no branch in GetContiGamePod, so the "skyline" code yields a
        /// null title.
        /// </summary>
        public static bool IsSkyline(GameGroupInfo gameGroupInfo)
        {
            return IsMatch(gameGroupInfo, "skyline");
        }

        public static bool IsJourney(GameGroupInfo gameGroupInfo)
        {
            return IsMatch(gameGroupInfo, "nlw");
        }

        public static bool IsSpiderMan2(GameGroupInfo gameGroupInfo)
        {
            return IsMatch(gameGroupInfo, "p2sp2");
        }

        public static bool IsLostSword(GameGroupInfo gameGroupInfo)
        {
            return IsMatch(gameGroupInfo, "p0006");
        }

        public static bool IsTimeTakers(GameGroupInfo gameGroupInfo)
        {
            return IsMatch(gameGroupInfo, "p0002aa");
        }

        public static bool IsPanthera(GameGroupInfo gameGroupInfo)
        {
            return IsMatch(gameGroupInfo, "p0007");
        }

        public static bool IsLineageClassic(GameGroupInfo gameGroupInfo)
        {
            return IsMatch(gameGroupInfo, "p0004");
        }

        public static bool IsAstonishiaStory(GameGroupInfo gameGroupInfo)
        {
            return IsMatch(gameGroupInfo, "p2astry");
        }

        public static bool IsGenko(GameGroupInfo gameGroupInfo)
        {
            return IsMatch(gameGroupInfo, "p2genko");
        }

        /// <summary>
        /// Returns the title of the first family whose check passes. The code lists of the checks
        /// used here do not overlap, so the order of the if blocks does not change the result for
        /// any code. Example: "AION2_TW" fails IsAion, because the whole string must equal "aion",
        /// then passes IsAion2 and returns that branch's title.
        /// </summary>
        public static string GetContiGamePod(GameGroupInfo gameGroupInfo)
        {
            if (IsLineage2M(gameGroupInfo))
            {
                return "Lineage2M";
            }

            if (IsLineageM(gameGroupInfo))
            {
                return "Lineage M";
            }

            if (IsLineageW(gameGroupInfo))
            {
                return "Lineage W";
            }

            if (IsTL(gameGroupInfo))
            {
                return "THRONE AND LIBERTY";
            }

            if (IsLineage(gameGroupInfo))
            {
                return "Lineage";
            }

            if (IsLineage2(gameGroupInfo))
            {
                return "Lineage II";
            }

            if (IsAion(gameGroupInfo))
            {
                return "Aion";
            }

            if (IsBNS(gameGroupInfo))
            {
                return "Blade & Soul";
            }

            if (IsLoveBeat(gameGroupInfo))
            {
                return "LoveBeat";
            }

            if (IsJrmm(gameGroupInfo))
            {
                return "雀龍門M";
            }

            if (IsRatchet(gameGroupInfo))
            {
                return "Ratchet ＆ Clank: Rift Apart";
            }

            if (IsHorizon(gameGroupInfo))
            {
                return "Horizon Forbidden West™ Complete Edition";
            }

            if (IsSpiderMan(gameGroupInfo))
            {
                return "Marvel's Spider-Man Remastered";
            }

            if (IsSpiderManMilesMorales(gameGroupInfo))
            {
                return "Marvel's Spider-Man: Miles Morales";
            }

            if (IsAion2(gameGroupInfo))
            {
                return "AION2";
            }

            if (IsAion2Global(gameGroupInfo))
            {
                return "AION2 Global";
            }

            if (IsJourney(gameGroupInfo))
            {
                return "Journey of Monarch";
            }

            if (IsSpiderMan2(gameGroupInfo))
            {
                return "Marvel's Spider-Man 2";
            }

            if (IsLostSword(gameGroupInfo))
            {
                return "Lost Sword";
            }

            if (IsTimeTakers(gameGroupInfo))
            {
                return "Time Takers";
            }

            if (IsLineageClassic(gameGroupInfo))
            {
                return "Lineage Classic";
            }

            if (IsAstonishiaStory(gameGroupInfo))
            {
                return "Astonishia Story";
            }

            if (IsGenko(gameGroupInfo))
            {
                return "Gensei Suidoken Plus";
            }

            // Reached for a null group, a null GameCode, or a code outside every family listed
            // above, including the IsSdk and IsSkyline codes.
            return null;
        }
    }
}
