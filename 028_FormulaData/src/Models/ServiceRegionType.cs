/*
 * Defines the service regions as an int-backed enum whose members run without gaps from -1 to 278.
 * Most members carry a ServiceRegion attribute that pairs a Locale with an AppLanguage. The
 * attributes are only metadata: they take effect when other code reads them through reflection, so
 * this file is a lookup table rather than logic. Three members also carry Selectable(true). NONE
 * and GLOBAL sit at -1 and 0. GLOBAL and the members from 246 upward have no attributes, so a
 * lookup on them finds nothing.
 */
using Formula.Domain;

namespace Formula.Data.Models
{
    /// <summary>
    /// Every member has an explicit value, so moving a line does not renumber anything, but
    /// changing a number changes what a cast from int maps to. The values are contiguous from -1 to
    /// 278, so (ServiceRegionType)279 is a legal cast that matches no member, and Enum.IsDefined
    /// returns false for it. Enum.GetValues orders members by their unsigned bits, so NONE, whose
    /// -1 is 0xFFFFFFFF, comes after MOSCOW rather than first.
    /// </summary>
    public enum ServiceRegionType
    {
        /// <summary>
        /// NONE is the only member below zero. It still carries a ServiceRegion attribute, with
        /// Locale.XX and AppLanguage.None, so an attribute lookup on NONE returns a value rather
        /// than finding no attribute at all.
        /// </summary>
        [ServiceRegion(Locale.XX, AppLanguage.None)]
        NONE = -1,
        /// <summary>
        /// GLOBAL is 0, so default(ServiceRegionType), an unassigned enum field and a fresh array
        /// slot all hold GLOBAL, not NONE. It has no attributes, so reading ServiceRegion or
        /// Selectable from it finds none, the same as for the members from 246 on.
        /// </summary>
        GLOBAL = 0,
        /// <summary>
        /// ZENDAVO, GNCTW and GNCJP are the only members marked Selectable(true). Every other
        /// member either lacks that attribute or has only ServiceRegion. Nothing else in this enum
        /// marks a member as selectable, so adding one means adding the attribute on that member.
        /// </summary>
        [Selectable(true)] [ServiceRegion(Locale.KR, AppLanguage.ko_KR)] ZENDAVO = 1,
        [Selectable(true)] [ServiceRegion(Locale.TW, AppLanguage.zh_TW)] GNCTW = 2,
        [Selectable(true)] [ServiceRegion(Locale.JP, AppLanguage.ja_JP)] GNCJP = 3,

        /// <summary>
        /// From here the attribute maps regions to languages many-to-one: the Locale differs per
        /// member while the AppLanguage is shared. Going from a region to its language is a single
        /// lookup, but going from a language back to a region has no unique answer.
        /// </summary>
        [ServiceRegion(Locale.RU, AppLanguage.ru_RU)] GNCRU = 4,
        [ServiceRegion(Locale.ID, AppLanguage.id_ID)] GNCID = 5,
        [ServiceRegion(Locale.TH, AppLanguage.th_TH)] GNCTH = 6,
        [ServiceRegion(Locale.MY, AppLanguage.en_US)] GNCMY = 7,
        /// <summary>
        /// GNCSA, GNCAE and GNCQA (values 8, 9, 10) all carry AppLanguage.ar_AE. A reverse search
        /// by ar_AE therefore matches three members, and a caller that takes the first match in
        /// declaration order gets GNCSA.
        /// </summary>
        [ServiceRegion(Locale.SA, AppLanguage.ar_AE)] GNCSA = 8,
        [ServiceRegion(Locale.AE, AppLanguage.ar_AE)] GNCAE = 9,
        [ServiceRegion(Locale.QA, AppLanguage.ar_AE)] GNCQA = 10,
        /// <summary>
        /// GNCHK takes zh_TW, the same language as GNCTW above and GNCMO further down, although
        /// only GNCTW is marked Selectable.
        /// </summary>
        [ServiceRegion(Locale.HK, AppLanguage.zh_TW)] GNCHK = 11,
        [ServiceRegion(Locale.SG, AppLanguage.en_US)] GNCSG = 12,
        [ServiceRegion(Locale.PH, AppLanguage.en_US)] GNCPH = 13,
        [ServiceRegion(Locale.US, AppLanguage.en_US)] GNCUS = 14,
        [ServiceRegion(Locale.CA, AppLanguage.en_US)] GNCCA = 15,
        /// <summary>
        /// GNCDE shares de_DE with GNCAT and GNCLI. Only GNCDE's Locale matches the language's
        /// country part; the other two reuse it.
        /// </summary>
        [ServiceRegion(Locale.DE, AppLanguage.de_DE)] GNCDE = 16,
        [ServiceRegion(Locale.GB, AppLanguage.en_US)] GNCGB = 17,
        [ServiceRegion(Locale.FR, AppLanguage.fr_FR)] GNCFR = 18,
        [ServiceRegion(Locale.BR, AppLanguage.en_US)] GNCBR = 19,
        [ServiceRegion(Locale.IT, AppLanguage.en_US)] GNCIT = 20,
        /// <summary>
        /// GNCES carries es_XL rather than a language of its own. GNCCL, GNCMX and many later
        /// members carry the same value, so they all resolve to one AppLanguage.
        /// </summary>
        [ServiceRegion(Locale.ES, AppLanguage.es_XL)] GNCES = 21,
        [ServiceRegion(Locale.CL, AppLanguage.es_XL)] GNCCL = 22,
        [ServiceRegion(Locale.NO, AppLanguage.en_US)] GNCNO = 23,
        [ServiceRegion(Locale.SE, AppLanguage.en_US)] GNCSE = 24,
        [ServiceRegion(Locale.IE, AppLanguage.en_US)] GNCIE = 25,
        [ServiceRegion(Locale.PT, AppLanguage.en_US)] GNCPT = 26,
        [ServiceRegion(Locale.FI, AppLanguage.en_US)] GNCFI = 27,
        [ServiceRegion(Locale.DK, AppLanguage.en_US)] GNCDK = 28,
        [ServiceRegion(Locale.CH, AppLanguage.en_US)] GNCCH = 29,
        [ServiceRegion(Locale.AR, AppLanguage.es_XL)] GNCAR = 30,
        [ServiceRegion(Locale.PE, AppLanguage.es_XL)] GNCPE = 31,
        [ServiceRegion(Locale.MX, AppLanguage.es_XL)] GNCMX = 32,
        /// <summary>
        /// GNCUA takes ru_RU, as do GNCRU, GNCBY and GNCLT, so all four resolve to the same
        /// language value.
        /// </summary>
        [ServiceRegion(Locale.UA, AppLanguage.ru_RU)] GNCUA = 33,
        [ServiceRegion(Locale.PL, AppLanguage.pl_PL)] GNCPL = 34,
        [ServiceRegion(Locale.GR, AppLanguage.en_US)] GNCGR = 35,
        [ServiceRegion(Locale.BY, AppLanguage.ru_RU)] GNCBY = 36,
        [ServiceRegion(Locale.LT, AppLanguage.ru_RU)] GNCLT = 37,
        [ServiceRegion(Locale.IL, AppLanguage.en_US)] GNCIL = 38,
        [ServiceRegion(Locale.KW, AppLanguage.en_US)] GNCKW = 39,
        [ServiceRegion(Locale.AT, AppLanguage.de_DE)] GNCAT = 40,

        /// <summary>
        /// This group continues the numbering from 41 without a gap. It mixes languages matched to
        /// their locale, such as kk_KZ, uz_UZ, az_AZ, ka_GE, ro_MD and hy_AM, with the en_US value
        /// that many later members carry.
        /// </summary>
        [ServiceRegion(Locale.KZ, AppLanguage.kk_KZ)] GNCKZ = 41,
        [ServiceRegion(Locale.UZ, AppLanguage.uz_UZ)] GNCUZ = 42,
        [ServiceRegion(Locale.AZ, AppLanguage.az_AZ)] GNCAZ = 43,
        [ServiceRegion(Locale.GE, AppLanguage.ka_GE)] GNCGE = 44,
        [ServiceRegion(Locale.MD, AppLanguage.ro_MD)] GNCMD = 45,
        [ServiceRegion(Locale.AM, AppLanguage.hy_AM)] GNCAM = 46,
        [ServiceRegion(Locale.MO, AppLanguage.zh_TW)] GNCMO = 47,
        [ServiceRegion(Locale.AU, AppLanguage.en_US)] GNCAU = 48,
        [ServiceRegion(Locale.CO, AppLanguage.es_XL)] GNCCO = 49,
        [ServiceRegion(Locale.EC, AppLanguage.es_XL)] GNCEC = 50,
        [ServiceRegion(Locale.NL, AppLanguage.en_US)] GNCNL = 51,
        [ServiceRegion(Locale.RO, AppLanguage.en_US)] GNCRO = 52,
        [ServiceRegion(Locale.TR, AppLanguage.en_US)] GNCTR = 53,
        [ServiceRegion(Locale.AA, AppLanguage.en_US)] GNCAA = 54,
        [ServiceRegion(Locale.NZ, AppLanguage.en_US)] GNCNZ = 55,
        [ServiceRegion(Locale.CZ, AppLanguage.en_US)] GNCCZ = 56,
        [ServiceRegion(Locale.BE, AppLanguage.en_US)] GNCBE = 57,
        [ServiceRegion(Locale.NF, AppLanguage.en_US)] GNCNF = 58,
        [ServiceRegion(Locale.MH, AppLanguage.en_US)] GNCMH = 59,
        [ServiceRegion(Locale.UM, AppLanguage.en_US)] GNCUM = 60,
        [ServiceRegion(Locale.FM, AppLanguage.en_US)] GNCFM = 61,
        [ServiceRegion(Locale.VU, AppLanguage.en_US)] GNCVU = 62,
        [ServiceRegion(Locale.MP, AppLanguage.en_US)] GNCMP = 63,
        [ServiceRegion(Locale.AS, AppLanguage.en_US)] GNCAS = 64,
        [ServiceRegion(Locale.WF, AppLanguage.fr_FR)] GNCWF = 65,
        [ServiceRegion(Locale.CC, AppLanguage.en_US)] GNCCC = 66,
        [ServiceRegion(Locale.CX, AppLanguage.en_US)] GNCCX = 67,
        [ServiceRegion(Locale.KI, AppLanguage.en_US)] GNCKI = 68,
        [ServiceRegion(Locale.TV, AppLanguage.en_US)] GNCTV = 69,
        [ServiceRegion(Locale.PW, AppLanguage.en_US)] GNCPW = 70,
        [ServiceRegion(Locale.PN, AppLanguage.en_US)] GNCPN = 71,
        [ServiceRegion(Locale.HM, AppLanguage.en_US)] GNCHM = 72,
        [ServiceRegion(Locale.NP, AppLanguage.en_US)] GNCNP = 73,
        [ServiceRegion(Locale.TL, AppLanguage.en_US)] GNCTL = 74,
        [ServiceRegion(Locale.LA, AppLanguage.en_US)] GNCLA = 75,
        [ServiceRegion(Locale.MV, AppLanguage.en_US)] GNCMV = 76,
        [ServiceRegion(Locale.MN, AppLanguage.en_US)] GNCMN = 77,
        [ServiceRegion(Locale.MM, AppLanguage.en_US)] GNCMM = 78,
        [ServiceRegion(Locale.BD, AppLanguage.en_US)] GNCBD = 79,
        [ServiceRegion(Locale.BT, AppLanguage.en_US)] GNCBT = 80,
        [ServiceRegion(Locale.BN, AppLanguage.en_US)] GNCBN = 81,
        [ServiceRegion(Locale.LK, AppLanguage.en_US)] GNCLK = 82,
        [ServiceRegion(Locale.AF, AppLanguage.en_US)] GNCAF = 83,
        [ServiceRegion(Locale.IN, AppLanguage.en_US)] GNCIN = 84,
        [ServiceRegion(Locale.KH, AppLanguage.en_US)] GNCKH = 85,
        [ServiceRegion(Locale.KG, AppLanguage.en_US)] GNCKG = 86,
        [ServiceRegion(Locale.TJ, AppLanguage.en_US)] GNCTJ = 87,
        [ServiceRegion(Locale.TM, AppLanguage.en_US)] GNCTM = 88,
        [ServiceRegion(Locale.PK, AppLanguage.en_US)] GNCPK = 89,

        /// <summary>
        /// The group from 90 to 143 is again contiguous, and every member in it carries either
        /// en_US or fr_FR. For example, GNCGH (90) maps to en_US and GNCGA (91) to fr_FR.
        /// </summary>
        [ServiceRegion(Locale.GH, AppLanguage.en_US)] GNCGH = 90,
        [ServiceRegion(Locale.GA, AppLanguage.fr_FR)] GNCGA = 91,
        [ServiceRegion(Locale.GM, AppLanguage.en_US)] GNCGM = 92,
        [ServiceRegion(Locale.GN, AppLanguage.fr_FR)] GNCGN = 93,
        [ServiceRegion(Locale.GW, AppLanguage.en_US)] GNCGW = 94,
        [ServiceRegion(Locale.NA, AppLanguage.en_US)] GNCNA = 95,
        [ServiceRegion(Locale.NG, AppLanguage.en_US)] GNCNG = 96,
        [ServiceRegion(Locale.ZA, AppLanguage.en_US)] GNCZA = 97,
        [ServiceRegion(Locale.NE, AppLanguage.fr_FR)] GNCNE = 98,
        [ServiceRegion(Locale.LR, AppLanguage.en_US)] GNCLR = 99,
        [ServiceRegion(Locale.LS, AppLanguage.en_US)] GNCLS = 100,
        [ServiceRegion(Locale.RE, AppLanguage.fr_FR)] GNCRE = 101,
        [ServiceRegion(Locale.RW, AppLanguage.fr_FR)] GNCRW = 102,
        [ServiceRegion(Locale.MG, AppLanguage.fr_FR)] GNCMG = 103,
        [ServiceRegion(Locale.YT, AppLanguage.fr_FR)] GNCYT = 104,
        [ServiceRegion(Locale.MW, AppLanguage.en_US)] GNCMW = 105,
        [ServiceRegion(Locale.ML, AppLanguage.fr_FR)] GNCML = 106,
        [ServiceRegion(Locale.MU, AppLanguage.fr_FR)] GNCMU = 107,
        [ServiceRegion(Locale.MZ, AppLanguage.en_US)] GNCMZ = 108,
        [ServiceRegion(Locale.BJ, AppLanguage.fr_FR)] GNCBJ = 109,
        [ServiceRegion(Locale.BW, AppLanguage.en_US)] GNCBW = 110,
        [ServiceRegion(Locale.BI, AppLanguage.fr_FR)] GNCBI = 111,
        [ServiceRegion(Locale.BF, AppLanguage.fr_FR)] GNCBF = 112,
        [ServiceRegion(Locale.BV, AppLanguage.en_US)] GNCBV = 113,
        [ServiceRegion(Locale.ST, AppLanguage.en_US)] GNCST = 114,
        [ServiceRegion(Locale.EH, AppLanguage.en_US)] GNCEH = 115,
        [ServiceRegion(Locale.SN, AppLanguage.fr_FR)] GNCSN = 116,
        [ServiceRegion(Locale.SC, AppLanguage.en_US)] GNCSC = 117,
        [ServiceRegion(Locale.SH, AppLanguage.en_US)] GNCSH = 118,
        [ServiceRegion(Locale.SO, AppLanguage.en_US)] GNCSO = 119,
        [ServiceRegion(Locale.SL, AppLanguage.en_US)] GNCSL = 120,
        [ServiceRegion(Locale.AO, AppLanguage.en_US)] GNCAO = 121,
        [ServiceRegion(Locale.AI, AppLanguage.en_US)] GNCAI = 122,
        [ServiceRegion(Locale.SZ, AppLanguage.en_US)] GNCSZ = 123,
        [ServiceRegion(Locale.ET, AppLanguage.en_US)] GNCET = 124,
        [ServiceRegion(Locale.IO, AppLanguage.en_US)] GNCIO = 125,
        [ServiceRegion(Locale.UG, AppLanguage.en_US)] GNCUG = 126,
        [ServiceRegion(Locale.ZM, AppLanguage.en_US)] GNCZM = 127,
        [ServiceRegion(Locale.GQ, AppLanguage.fr_FR)] GNCGQ = 128,
        [ServiceRegion(Locale.CF, AppLanguage.fr_FR)] GNCCF = 129,
        [ServiceRegion(Locale.DJ, AppLanguage.fr_FR)] GNCDJ = 130,
        [ServiceRegion(Locale.ZW, AppLanguage.en_US)] GNCZW = 131,
        [ServiceRegion(Locale.TD, AppLanguage.fr_FR)] GNCTD = 132,
        [ServiceRegion(Locale.CM, AppLanguage.fr_FR)] GNCCM = 133,
        [ServiceRegion(Locale.CV, AppLanguage.en_US)] GNCCV = 134,
        [ServiceRegion(Locale.KE, AppLanguage.en_US)] GNCKE = 135,
        [ServiceRegion(Locale.KM, AppLanguage.fr_FR)] GNCKM = 136,
        [ServiceRegion(Locale.CI, AppLanguage.fr_FR)] GNCCI = 137,
        [ServiceRegion(Locale.CG, AppLanguage.fr_FR)] GNCCG = 138,
        [ServiceRegion(Locale.CD, AppLanguage.fr_FR)] GNCCD = 139,
        [ServiceRegion(Locale.TZ, AppLanguage.en_US)] GNCTZ = 140,
        [ServiceRegion(Locale.TG, AppLanguage.fr_FR)] GNCTG = 141,
        [ServiceRegion(Locale.PS, AppLanguage.en_US)] GNCPS = 142,
        [ServiceRegion(Locale.TF, AppLanguage.fr_FR)] GNCTF = 143,

        /// <summary>
        /// In the group from 144 to 177, GNCLI (159) is the only member with de_DE. The rest carry
        /// en_US or fr_FR.
        /// </summary>
        [ServiceRegion(Locale.GU, AppLanguage.en_US)] GNCGU = 144,
        [ServiceRegion(Locale.NR, AppLanguage.en_US)] GNCNR = 145,
        [ServiceRegion(Locale.NC, AppLanguage.fr_FR)] GNCNC = 146,
        [ServiceRegion(Locale.NU, AppLanguage.en_US)] GNCNU = 147,
        [ServiceRegion(Locale.WS, AppLanguage.en_US)] GNCWS = 148,
        [ServiceRegion(Locale.SB, AppLanguage.en_US)] GNCSB = 149,
        [ServiceRegion(Locale.CK, AppLanguage.en_US)] GNCCK = 150,
        [ServiceRegion(Locale.TK, AppLanguage.en_US)] GNCTK = 151,
        [ServiceRegion(Locale.TO, AppLanguage.en_US)] GNCTO = 152,
        [ServiceRegion(Locale.PG, AppLanguage.en_US)] GNCPG = 153,
        [ServiceRegion(Locale.PF, AppLanguage.fr_FR)] GNCPF = 154,
        [ServiceRegion(Locale.FJ, AppLanguage.en_US)] GNCFJ = 155,
        [ServiceRegion(Locale.GG, AppLanguage.en_US)] GNCGG = 156,
        [ServiceRegion(Locale.LV, AppLanguage.en_US)] GNCLV = 157,
        [ServiceRegion(Locale.LU, AppLanguage.fr_FR)] GNCLU = 158,
        [ServiceRegion(Locale.LI, AppLanguage.de_DE)] GNCLI = 159,
        [ServiceRegion(Locale.IM, AppLanguage.en_US)] GNCIM = 160,
        [ServiceRegion(Locale.MC, AppLanguage.fr_FR)] GNCMC = 161,
        [ServiceRegion(Locale.ME, AppLanguage.en_US)] GNCME = 162,
        [ServiceRegion(Locale.MT, AppLanguage.en_US)] GNCMT = 163,
        [ServiceRegion(Locale.VA, AppLanguage.en_US)] GNCVA = 164,
        [ServiceRegion(Locale.BA, AppLanguage.en_US)] GNCBA = 165,
        [ServiceRegion(Locale.MK, AppLanguage.en_US)] GNCMK = 166,
        [ServiceRegion(Locale.BG, AppLanguage.en_US)] GNCBG = 167,
        [ServiceRegion(Locale.GS, AppLanguage.en_US)] GNCGS = 168,
        [ServiceRegion(Locale.SM, AppLanguage.en_US)] GNCSM = 169,
        [ServiceRegion(Locale.RS, AppLanguage.en_US)] GNCRS = 170,
        [ServiceRegion(Locale.SJ, AppLanguage.en_US)] GNCSJ = 171,
        [ServiceRegion(Locale.SK, AppLanguage.en_US)] GNCSK = 172,
        [ServiceRegion(Locale.SI, AppLanguage.en_US)] GNCSI = 173,
        [ServiceRegion(Locale.IS, AppLanguage.en_US)] GNCIS = 174,
        [ServiceRegion(Locale.AD, AppLanguage.en_US)] GNCAD = 175,
        [ServiceRegion(Locale.AL, AppLanguage.en_US)] GNCAL = 176,
        [ServiceRegion(Locale.ER, AppLanguage.en_US)] GNCER = 177,

        /// <summary>
        /// The group from 178 to 245 uses only en_US, fr_FR and es_XL. For instance, GNCGP (188)
        /// maps to fr_FR while its neighbour GNCGT (189) maps to es_XL.
        /// </summary>
        [ServiceRegion(Locale.EE, AppLanguage.en_US)] GNCEE = 178,
        [ServiceRegion(Locale.AX, AppLanguage.en_US)] GNCAX = 179,
        [ServiceRegion(Locale.JE, AppLanguage.en_US)] GNCJE = 180,
        [ServiceRegion(Locale.GI, AppLanguage.en_US)] GNCGI = 181,
        [ServiceRegion(Locale.XK, AppLanguage.en_US)] GNCXK = 182,
        [ServiceRegion(Locale.HR, AppLanguage.en_US)] GNCHR = 183,
        [ServiceRegion(Locale.CY, AppLanguage.en_US)] GNCCY = 184,
        [ServiceRegion(Locale.FO, AppLanguage.en_US)] GNCFO = 185,
        [ServiceRegion(Locale.HU, AppLanguage.en_US)] GNCHU = 186,
        [ServiceRegion(Locale.GY, AppLanguage.en_US)] GNCGY = 187,
        [ServiceRegion(Locale.GP, AppLanguage.fr_FR)] GNCGP = 188,
        [ServiceRegion(Locale.GT, AppLanguage.es_XL)] GNCGT = 189,
        [ServiceRegion(Locale.GD, AppLanguage.en_US)] GNCGD = 190,
        [ServiceRegion(Locale.GL, AppLanguage.en_US)] GNCGL = 191,
        [ServiceRegion(Locale.AQ, AppLanguage.en_US)] GNCAQ = 192,
        [ServiceRegion(Locale.NI, AppLanguage.es_XL)] GNCNI = 193,
        [ServiceRegion(Locale.DM, AppLanguage.en_US)] GNCDM = 194,
        [ServiceRegion(Locale.DO, AppLanguage.es_XL)] GNCDO = 195,
        [ServiceRegion(Locale.MQ, AppLanguage.fr_FR)] GNCMQ = 196,
        [ServiceRegion(Locale.MS, AppLanguage.en_US)] GNCMS = 197,
        [ServiceRegion(Locale.VI, AppLanguage.en_US)] GNCVI = 198,
        [ServiceRegion(Locale.BB, AppLanguage.en_US)] GNCBB = 199,
        [ServiceRegion(Locale.BS, AppLanguage.en_US)] GNCBS = 200,
        [ServiceRegion(Locale.BM, AppLanguage.en_US)] GNCBM = 201,
        [ServiceRegion(Locale.VE, AppLanguage.es_XL)] GNCVE = 202,
        [ServiceRegion(Locale.BZ, AppLanguage.en_US)] GNCBZ = 203,
        [ServiceRegion(Locale.BO, AppLanguage.es_XL)] GNCBO = 204,
        [ServiceRegion(Locale.BQ, AppLanguage.en_US)] GNCBQ = 205,
        [ServiceRegion(Locale.MF, AppLanguage.fr_FR)] GNCMF = 206,
        [ServiceRegion(Locale.BL, AppLanguage.fr_FR)] GNCBL = 207,
        [ServiceRegion(Locale.PM, AppLanguage.fr_FR)] GNCPM = 208,
        [ServiceRegion(Locale.LC, AppLanguage.en_US)] GNCLC = 209,
        [ServiceRegion(Locale.VC, AppLanguage.en_US)] GNCVC = 210,
        [ServiceRegion(Locale.KN, AppLanguage.en_US)] GNCKN = 211,
        [ServiceRegion(Locale.SR, AppLanguage.en_US)] GNCSR = 212,
        [ServiceRegion(Locale.AW, AppLanguage.en_US)] GNCAW = 213,
        [ServiceRegion(Locale.HT, AppLanguage.fr_FR)] GNCHT = 214,
        [ServiceRegion(Locale.AG, AppLanguage.en_US)] GNCAG = 215,
        [ServiceRegion(Locale.SV, AppLanguage.es_XL)] GNCSV = 216,
        [ServiceRegion(Locale.VG, AppLanguage.en_US)] GNCVG = 217,
        [ServiceRegion(Locale.HN, AppLanguage.es_XL)] GNCHN = 218,
        [ServiceRegion(Locale.UY, AppLanguage.es_XL)] GNCUY = 219,
        [ServiceRegion(Locale.JM, AppLanguage.en_US)] GNCJM = 220,
        [ServiceRegion(Locale.KY, AppLanguage.en_US)] GNCKY = 221,
        [ServiceRegion(Locale.CR, AppLanguage.es_XL)] GNCCR = 222,
        [ServiceRegion(Locale.CU, AppLanguage.es_XL)] GNCCU = 223,
        [ServiceRegion(Locale.CW, AppLanguage.en_US)] GNCCW = 224,
        [ServiceRegion(Locale.TC, AppLanguage.en_US)] GNCTC = 225,
        [ServiceRegion(Locale.TT, AppLanguage.en_US)] GNCTT = 226,
        [ServiceRegion(Locale.PA, AppLanguage.es_XL)] GNCPA = 227,
        [ServiceRegion(Locale.PY, AppLanguage.es_XL)] GNCPY = 228,
        [ServiceRegion(Locale.FK, AppLanguage.en_US)] GNCFK = 229,
        [ServiceRegion(Locale.PR, AppLanguage.es_XL)] GNCPR = 230,
        [ServiceRegion(Locale.GF, AppLanguage.fr_FR)] GNCGF = 231,
        [ServiceRegion(Locale.LB, AppLanguage.en_US)] GNCLB = 232,
        [ServiceRegion(Locale.LY, AppLanguage.en_US)] GNCLY = 233,
        [ServiceRegion(Locale.MA, AppLanguage.fr_FR)] GNCMA = 234,
        [ServiceRegion(Locale.MR, AppLanguage.en_US)] GNCMR = 235,
        [ServiceRegion(Locale.BH, AppLanguage.en_US)] GNCBH = 236,
        [ServiceRegion(Locale.SD, AppLanguage.en_US)] GNCSD = 237,
        [ServiceRegion(Locale.DZ, AppLanguage.en_US)] GNCDZ = 238,
        [ServiceRegion(Locale.YE, AppLanguage.en_US)] GNCYE = 239,
        [ServiceRegion(Locale.OM, AppLanguage.en_US)] GNCOM = 240,
        [ServiceRegion(Locale.JO, AppLanguage.en_US)] GNCJO = 241,
        [ServiceRegion(Locale.IQ, AppLanguage.en_US)] GNCIQ = 242,
        [ServiceRegion(Locale.IR, AppLanguage.en_US)] GNCIR = 243,
        [ServiceRegion(Locale.EG, AppLanguage.en_US)] GNCEG = 244,
        /// <summary>
        /// GNCTN (245) is the last member with a ServiceRegion attribute. The attributed members
        /// therefore occupy -1 and 1 through 245, and a new attributed region needs a number that
        /// does not collide with 246 and above.
        /// </summary>
        [ServiceRegion(Locale.TN, AppLanguage.fr_FR)] GNCTN = 245,

        /// <summary>
        /// North American and Russian game regions, without ServiceRegion attribute.
        /// </summary>
        CFA = 246,
        /// <summary>
        /// The members from CFA at 246 through MOSCOW at 278 carry no attributes. A ServiceRegion
        /// or Selectable lookup on them finds nothing, just as for GLOBAL, and this enum gives them
        /// no Locale or AppLanguage.
        /// </summary>
        CLL = 247,
        CNS = 248,
        COP = 249,
        CRF = 250,
        CST = 251,
        DTN = 252,
        FSN = 253,
        HNK = 254,
        JST = 255,
        LAC = 256,
        MGR = 257,
        MRQ = 258,
        MTR = 259,
        ONT = 260,
        PCF = 261,
        PVC = 262,
        TAS = 263,
        WCS = 264,
        /// <summary>
        /// Names in this tail differ in length and style, such as TROYKA and NOVOSIB. A cast from
        /// int depends only on the number, while Enum.Parse and ToString depend on the exact
        /// spelling, so renaming one changes parsed and printed text but not casts.
        /// </summary>
        TROYKA = 265,
        UPS = 266,
        ULALEN = 267,
        SKFO = 268,
        NOVOSIB = 269,
        LGH = 270,
        UUD = 271,
        BAGDATI = 272,
        GAL = 273,
        SOUTH = 274,
        VOLGA = 275,
        VOSTOK = 276,
        PRIMORYE = 277,
        /// <summary>
        /// MOSCOW at 278 is the highest value. Its trailing comma is legal in C#, so a member can
        /// be appended after it without touching this line. A new member written without an
        /// initializer would get 279.
        /// </summary>
        MOSCOW = 278,
    }
}
