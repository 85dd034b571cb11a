namespace Formula.Domain
{
    /// <summary>
    /// Interface and content languages. Each member names its Locale, from which its codes come.
    /// </summary>
    public enum AppLanguage
    {
        [Locale(Locale.None)]
        None,

        /// <summary>
        /// Another name for None: no language chosen.
        /// </summary>
        [Locale(Locale.None)]
        Unknown = None,

        [Locale(Locale.Korea)]
        ko_KR,

        [Locale(Locale.US)]
        en_US,

        [Locale(Locale.Taiwan)]
        zh_TW,

        [Locale(Locale.Japan)]
        ja_JP,

        [Locale(Locale.Russia)]
        ru_RU,

        [Locale(Locale.Indonesia)]
        id_ID,

        [Locale(Locale.Thailand)]
        th_TH,

        [Locale(Locale.Germany)]
        de_DE,

        [Locale(Locale.France)]
        fr_FR,

        [Locale(Locale.Poland)]
        pl_PL,

        [Locale(Locale.UAE)]
        ar_AE,

        /// <summary>
        /// Latin-American Spanish; Locale has no region of its own for it, so Mexico's is used.
        /// </summary>
        [Locale(Locale.Mexico)]
        es_XL,

        [Locale(Locale.Azerbaijan)]
        az_AZ,

        [Locale(Locale.Armenia)]
        hy_AM,

        [Locale(Locale.Georgia)]
        ka_GE,

        [Locale(Locale.Kazakhstan)]
        kk_KZ,

        [Locale(Locale.Uzbekistan)]
        uz_UZ,

        [Locale(Locale.Moldova)]
        ro_MD,
    }
}
