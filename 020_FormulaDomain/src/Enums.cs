/*
 * Declares the fixed value sets of the domain as enums: a publisher or payment type, a long locale
 * and country list, a set of start-game options and a set of sign-in kinds. Most of the meaning is
 * held in attributes from Formula.Attributes, not in member names. Code that needs a locale
 * string, a Korean country display name, a language pack code, a two-letter country code or a
 * publisher label has to read that attribute from the member, and must cope with members that lack
 * it. No member sets an explicit number, so each value is its position counting from zero, and any
 * stored or transmitted integer depends on that order.
 */
using Formula.Attributes;

namespace Formula.Domain
{
    /// <summary>
    /// 결제 시스템
    /// </summary>
    public enum PublisherType
    {
        /// <summary>
        /// None is value 0, so default(PublisherType) and any field never assigned hold it. It is a
        /// different value from Unknown, which has to be set explicitly, so a check for one does
        /// not catch the other.
        /// </summary>
        None,

        /// <summary>
        /// OneStore has no PublisherName attribute, and neither do None and Unknown. A lookup of
        /// that attribute finds nothing for them, and the caller must choose its own fallback text,
        /// for example the member name from ToString.
        /// </summary>
        OneStore,

        /// <summary>
        /// GooglePlayGames is the only member with a PublisherName, and the attribute holds the
        /// literal label shown. The value stays 2 from its position, so the label can change
        /// without touching stored numbers, but moving the member would shift the number.
        /// </summary>
        [PublisherName("(GPG)")]
        GooglePlayGames,

        /// <summary>
        /// Not known yet: the launcher's context holds this until its publisher is set.
        /// </summary>
        Unknown,
    }

    /// <summary>
    /// Locale has two groups of members. Named countries from Korea through SintMaarten carry a
    /// LocaleCode in language-region form and a Country display name in Korean, and ISO-style
    /// members from AD on carry only a CountryCode. No member carries both a LocaleCode and a
    /// CountryCode. So Japan and JP are separate values with different numbers, and a lookup for
    /// one attribute kind returns nothing on the other group.
    /// </summary>
    public enum Locale
    {
        /// <summary>
        /// None holds the literal word None as both its locale code and its country text. Reading
        /// either attribute on the default value therefore gives that word rather than an empty or
        /// missing result. Callers that want "no locale" must compare the enum value, not test the
        /// string for emptiness.
        /// </summary>
        [LocaleCode("None")]
        [Country("None")]
        None,

        /// <summary>
        /// Korea is value 1 and its LocaleCode is ko-KR. The ko_KR member further down carries the
        /// same code, so mapping a code string back to a member has two candidates. A first-match
        /// search over the values in declaration order finds Korea, because it has the lower
        /// number.
        /// </summary>
        [LocaleCode("ko-KR")]
        [Country("대한민국")]
        Korea,

        /// <summary>
        /// Each named country joins a language subtag and a region subtag with a hyphen, for
        /// example zh and TW here. The hyphen is why the code is kept in an attribute, since a C#
        /// identifier cannot contain one.
        /// </summary>
        [LocaleCode("zh-TW")]
        [Country("대만")]
        Taiwan,

        [LocaleCode("ja-JP")]
        [Country("일본")]
        Japan,

        [LocaleCode("ru-RU")]
        [Country("러시아")]
        Russia,

        [LocaleCode("id-ID")]
        [Country("인도네시아")]
        Indonesia,

        [LocaleCode("th-TH")]
        [Country("태국")]
        Thailand,

        /// <summary>
        /// Malaysia is the first member with a LanguagePakCode. Wherever that attribute appears it
        /// holds the same string as the member's LocaleCode. Members without it, such as Japan
        /// above, return nothing for it, so the attribute marks a subset of locales rather than
        /// giving every locale a pack code.
        /// </summary>
        [LocaleCode("en-MY")]
        [LanguagePakCode("en-MY")]
        [Country("말레이시아")]
        Malaysia,

        /// <summary>
        /// SaudiArabia shows that sharing a language does not bring a pack code. ar-SA has none,
        /// while UAE and Qatar just after it, also ar, do. The pack subset has to be read per
        /// member, not inferred from the language subtag.
        /// </summary>
        [LocaleCode("ar-SA")]
        [Country("사우디아라비아")]
        SaudiArabia,

        [LocaleCode("ar-AE")]
        [LanguagePakCode("ar-AE")]
        [Country("아랍에미리트")]
        UAE,

        [LocaleCode("ar-QA")]
        [LanguagePakCode("ar-QA")]
        [Country("카타르")]
        Qatar,

        /// <summary>
        /// Several locales share one language with different regions: zh-HK here, zh-CN, zh-MO and
        /// zh-TW. Only the region part tells them apart, so comparing just the part before the
        /// hyphen would merge them into one.
        /// </summary>
        [LocaleCode("zh-HK")]
        [LanguagePakCode("zh-HK")]
        [Country("홍콩")]
        HongKong,

        [LocaleCode("en-SG")]
        [LanguagePakCode("en-SG")]
        [Country("싱가포르")]
        Singapore,

        [LocaleCode("en-PH")]
        [LanguagePakCode("en-PH")]
        [Country("필리핀")]
        Philippines,

        [LocaleCode("de-DE")]
        [Country("독일")]
        Germany,

        /// <summary>
        /// US is value 15 by position, counting None as 0 and Korea as 1. If a new member were
        /// inserted anywhere above it, US would become 16 and every later member would move up one,
        /// so a stored 15 would then read back as the member before it.
        /// </summary>
        [LocaleCode("en-US")]
        [Country("미국")]
        US,

        [LocaleCode("fr-FR")]
        [Country("프랑스")]
        France,

        [LocaleCode("pl-PL")]
        [Country("폴란드")]
        Poland,

        [LocaleCode("es-ES")]
        [Country("스페인")]
        Spain,

        [LocaleCode("zh-CN")]
        [LanguagePakCode("zh-CN")]
        [Country("중국")]
        China,

        [LocaleCode("en-CA")]
        [LanguagePakCode("en-CA")]
        [Country("캐나다")]
        Canada,

        /// <summary>
        /// UK's code uses the region GB, not anything spelled like the member name. Code that needs
        /// the region must read the attribute rather than derive it from ToString.
        /// </summary>
        [LocaleCode("en-GB")]
        [LanguagePakCode("en-GB")]
        [Country("영국")]
        UK,

        [LocaleCode("pt-BR")]
        [LanguagePakCode("pt-BR")]
        [Country("브라질")]
        Brazil,

        [LocaleCode("it-IT")]
        [Country("이탈리아")]
        Italy,

        [LocaleCode("es-CL")]
        [LanguagePakCode("es-CL")]
        [Country("칠레")]
        Chile,

        [LocaleCode("nn-NO")]
        [Country("노르웨이")]
        Norway,

        [LocaleCode("sv-SE")]
        [Country("스웨덴")]
        Sweden,

        [LocaleCode("ga-IE")]
        [Country("아일랜드")]
        Ireland,

        [LocaleCode("pt-PT")]
        [Country("포르투갈")]
        Portugal,

        [LocaleCode("fi-FI")]
        [Country("핀란드")]
        Finland,

        [LocaleCode("da-DK")]
        [Country("덴마크")]
        Denmark,

        [LocaleCode("de-CH")]
        [LanguagePakCode("de-CH")]
        [Country("스위스")]
        Switzerland,

        [LocaleCode("es-AR")]
        [LanguagePakCode("es-AR")]
        [Country("아르헨티나")]
        Argentina,

        [LocaleCode("es-PE")]
        [LanguagePakCode("es-PE")]
        [Country("페루")]
        Peru,

        [LocaleCode("es-MX")]
        [LanguagePakCode("es-MX")]
        [Country("멕시코")]
        Mexico,

        [LocaleCode("uk-UA")]
        [Country("우크라이나")]
        Ukraine,

        [LocaleCode("el-GR")]
        [Country("그리스")]
        Greece,

        [LocaleCode("be-BY")]
        [Country("벨라루스")]
        Belarus,

        [LocaleCode("lt-LT")]
        [Country("리투아니아")]
        Lithuania,

        [LocaleCode("he-IL")]
        [Country("이스라엘")]
        Israel,

        [LocaleCode("ar-KW")]
        [LanguagePakCode("ar-KW")]
        [Country("쿠웨이트")]
        Kuwait,

        [LocaleCode("de-AT")]
        [LanguagePakCode("de-AT")]
        [Country("오스트리아")]
        Austria,

        [LocaleCode("vi-VN")]
        [Country("베트남")]
        Vietnam,

        [LocaleCode("kk-KZ")]
        [Country("카자흐스탄")]
        Kazakhstan,

        [LocaleCode("uz-UZ")]
        [Country("우즈베키스탄")]
        Uzbekistan,

        [LocaleCode("az-AZ")]
        [Country("아제르바이잔")]
        Azerbaijan,

        [LocaleCode("ka-GE")]
        [Country("조지아")]
        Georgia,

        [LocaleCode("ro-MD")]
        [Country("몰도바")]
        Moldova,

        [LocaleCode("hy-AM")]
        [Country("아르메니아")]
        Armenia,

        [LocaleCode("zh-MO")]
        [LanguagePakCode("zh-MO")]
        [Country("마카오")]
        Macau,

        [LocaleCode("en-AU")]
        [Country("오스트레일리아")]
        Australia,

        [LocaleCode("es-CO")]
        [Country("콜롬비아")]
        Colombia,

        [LocaleCode("es-EC")]
        [Country("에콰도르")]
        Ecuador,

        [LocaleCode("nl-NL")]
        [Country("네덜란드")]
        Netherlands,

        [LocaleCode("ro-RO")]
        [Country("루마니아")]
        Romania,

        [LocaleCode("tr-TR")]
        [Country("튀르키예")]
        Turkiye,

        /// <summary>
        /// AA's Country text names a global grouping rather than a single country, unlike its
        /// neighbours. Code that treats every named member as exactly one country cannot assume
        /// that for this one.
        /// </summary>
        [LocaleCode("en-AA")]
        [Country("JALVEFEN 글로벌 통합")]
        AA,

        [LocaleCode("en-NZ")]
        [Country("뉴질랜드")]
        NewZealand,

        [LocaleCode("cs-CZ")]
        [Country("체코")]
        Czech,

        [LocaleCode("nl-BE")]
        [Country("벨기에")]
        Belgium,

        [LocaleCode("en-NF")]
        [Country("노퍽섬")]
        NorfolkIsland,

        [LocaleCode("en-MH")]
        [Country("마셜 제도")]
        MarshallIslands,

        [LocaleCode("en-UM")]
        [Country("미국령 군소 제도")]
        USMinorOutlyingIslands,

        [LocaleCode("en-FM")]
        [Country("미크로네시아")]
        Micronesia,

        [LocaleCode("en-VU")]
        [Country("바누아투")]
        Vanuatu,

        [LocaleCode("en-MP")]
        [Country("북마리아나제도")]
        NorthernMarianaIslands,

        [LocaleCode("en-AS")]
        [Country("아메리칸 사모아")]
        AmericanSamoa,

        [LocaleCode("fr-WF")]
        [Country("왈리스-푸투나 제도")]
        WallisAndFutuna,

        [LocaleCode("en-CC")]
        [Country("코코스 제도")]
        CocosIslands,

        [LocaleCode("en-CX")]
        [Country("크리스마스섬")]
        ChristmasIsland,

        [LocaleCode("en-KI")]
        [Country("키리바시")]
        Kiribati,

        [LocaleCode("en-TV")]
        [Country("투발루")]
        Tuvalu,

        [LocaleCode("en-PW")]
        [Country("팔라우")]
        Palau,

        [LocaleCode("en-PN")]
        [Country("피트카이른")]
        PitcairnIslands,

        [LocaleCode("en-HM")]
        [Country("허드 맥도널드 제도")]
        HeardAndMcDonaldIslands,

        [LocaleCode("ne-NP")]
        [Country("네팔")]
        Nepal,

        [LocaleCode("pt-TL")]
        [Country("동티모르")]
        TimorLeste,

        [LocaleCode("lo-LA")]
        [Country("라오스")]
        Laos,

        [LocaleCode("dv-MV")]
        [Country("몰디브")]
        Maldives,

        [LocaleCode("mn-MN")]
        [Country("몽골")]
        Mongolia,

        [LocaleCode("my-MM")]
        [Country("미얀마")]
        Myanmar,

        [LocaleCode("bn-BD")]
        [Country("방글라데시")]
        Bangladesh,

        [LocaleCode("dz-BT")]
        [Country("부탄")]
        Bhutan,

        [LocaleCode("ms-BN")]
        [Country("브루나이")]
        BruneiDarussalam,

        [LocaleCode("si-LK")]
        [Country("스리랑카")]
        SriLanka,

        [LocaleCode("ps-AF")]
        [Country("아프가니스탄")]
        Afghanistan,

        [LocaleCode("hi-IN")]
        [Country("인도")]
        India,

        [LocaleCode("km-KH")]
        [Country("캄보디아")]
        Cambodia,

        [LocaleCode("ky-KG")]
        [Country("키르기스스탄")]
        Kyrgyzstan,

        [LocaleCode("tg-TJ")]
        [Country("타지키스탄")]
        Tajikistan,

        [LocaleCode("tk-TM")]
        [Country("투르크메니스탄")]
        Turkmenistan,

        [LocaleCode("ur-PK")]
        [Country("파키스탄")]
        Pakistan,

        [LocaleCode("en-GH")]
        [Country("가나")]
        Ghana,

        [LocaleCode("fr-GA")]
        [Country("가봉")]
        Gabon,

        [LocaleCode("en-GM")]
        [Country("감비아")]
        Gambia,

        [LocaleCode("fr-GN")]
        [Country("기니")]
        Guinea,

        [LocaleCode("pt-GW")]
        [Country("기니비사우")]
        GuineaBissau,

        [LocaleCode("en-NA")]
        [Country("나미비아")]
        Namibia,

        [LocaleCode("en-NG")]
        [Country("나이지리아")]
        Nigeria,

        [LocaleCode("en-ZA")]
        [Country("남아프리카 공화국")]
        SouthAfrica,

        [LocaleCode("fr-NE")]
        [Country("니제르")]
        Niger,

        [LocaleCode("en-LR")]
        [Country("라이베리아")]
        Liberia,

        [LocaleCode("st-LS")]
        [Country("레소토")]
        Lesotho,

        [LocaleCode("fr-RE")]
        [Country("레위니옹")]
        Reunion,

        [LocaleCode("rw-RW")]
        [Country("르완다")]
        Rwanda,

        [LocaleCode("mg-MG")]
        [Country("마다가스카르")]
        Madagascar,

        [LocaleCode("fr-YT")]
        [Country("마요트")]
        Mayotte,

        [LocaleCode("ny-MW")]
        [Country("말라위")]
        Malawi,

        [LocaleCode("fr-ML")]
        [Country("말리")]
        Mali,

        /// <summary>
        /// Mauritius uses a three-letter language subtag, mfe. Code that splits a LocaleCode must
        /// find the hyphen instead of assuming two letters before it; otherwise it reads mf as the
        /// language and -MU as the region.
        /// </summary>
        [LocaleCode("mfe-MU")]
        [Country("모리셔스")]
        Mauritius,

        [LocaleCode("pt-MZ")]
        [Country("모잠비크")]
        Mozambique,

        [LocaleCode("fr-BJ")]
        [Country("베냉")]
        Benin,

        [LocaleCode("en-BW")]
        [Country("보츠와나")]
        Botswana,

        [LocaleCode("rn-BI")]
        [Country("부룬디")]
        Burundi,

        [LocaleCode("fr-BF")]
        [Country("부르키나파소")]
        BurkinaFaso,

        /// <summary>
        /// BouvetIsland uses the language subtag no, as does SvalbardAndJanMayen, while Norway
        /// above uses nn. Norwegian-speaking regions in this list therefore do not share one
        /// language subtag.
        /// </summary>
        [LocaleCode("no-BV")]
        [Country("부베섬")]
        BouvetIsland,

        [LocaleCode("pt-ST")]
        [Country("상투메 프린시페")]
        SaoTomeAndPrincipe,

        [LocaleCode("ar-EH")]
        [Country("서사하라")]
        WesternSahara,

        [LocaleCode("fr-SN")]
        [Country("세네갈")]
        Senegal,

        [LocaleCode("fr-SC")]
        [Country("세이셸")]
        Seychelles,

        [LocaleCode("en-SH")]
        [Country("세인트헬레나 어센션 트리스탄다쿠냐")]
        SaintHelena,

        [LocaleCode("so-SO")]
        [Country("소말리아")]
        Somalia,

        [LocaleCode("en-SL")]
        [Country("시에라리온")]
        SierraLeone,

        [LocaleCode("pt-AO")]
        [Country("앙골라")]
        Angola,

        [LocaleCode("en-AI")]
        [Country("앵귈라")]
        Anguilla,

        [LocaleCode("en-SZ")]
        [Country("에스와티니")]
        Eswatini,

        [LocaleCode("am-ET")]
        [Country("에티오피아")]
        Ethiopia,

        [LocaleCode("en-IO")]
        [Country("영국령 인도양 지역")]
        BritishIndianOceanTerritory,

        [LocaleCode("en-UG")]
        [Country("우간다")]
        Uganda,

        [LocaleCode("en-ZM")]
        [Country("잠비아")]
        Zambia,

        [LocaleCode("es-GQ")]
        [Country("적도 기니")]
        EquatorialGuinea,

        [LocaleCode("fr-CF")]
        [Country("중앙 아프리카 공화국")]
        CAR,

        [LocaleCode("fr-DJ")]
        [Country("지부티")]
        Djibouti,

        [LocaleCode("en-ZW")]
        [Country("짐바브웨")]
        Zimbabwe,

        [LocaleCode("fr-TD")]
        [Country("차드")]
        Chad,

        [LocaleCode("fr-CM")]
        [Country("카메룬")]
        Cameroon,

        [LocaleCode("pt-CV")]
        [Country("카보베르데")]
        CaboVerde,

        [LocaleCode("en-KE")]
        [Country("케냐")]
        Kenya,

        [LocaleCode("ar-KM")]
        [Country("코모로")]
        Comoros,

        [LocaleCode("fr-CI")]
        [Country("코트디부아르")]
        CotedIvoire,

        [LocaleCode("fr-CG")]
        [Country("콩고 공화국")]
        CongoRepublic,

        [LocaleCode("fr-CD")]
        [Country("콩고 민주 공화국")]
        CongoDemocraticRepublic,

        [LocaleCode("sw-TZ")]
        [Country("탄자니아")]
        Tanzania,

        [LocaleCode("fr-TG")]
        [Country("토고")]
        Togolaise,

        [LocaleCode("ar-PS")]
        [Country("팔레스타인 자치정부")]
        Palestine,

        [LocaleCode("fr-TF")]
        [Country("프랑스령 남방 지역")]
        FrenchSouthernTerritories,

        [LocaleCode("en-GU")]
        [Country("괌")]
        Guam,

        [LocaleCode("en-NR")]
        [Country("나우루")]
        Nauru,

        [LocaleCode("fr-NC")]
        [Country("뉴칼레도니아")]
        NewCaledonia,

        [LocaleCode("en-NU")]
        [Country("니우에")]
        Niue,

        [LocaleCode("en-WS")]
        [Country("사모아")]
        Samoa,

        [LocaleCode("en-SB")]
        [Country("솔로몬 제도")]
        SolomonIslands,

        [LocaleCode("en-CK")]
        [Country("쿡 제도")]
        CookIslands,

        [LocaleCode("en-TK")]
        [Country("토켈라우")]
        Tokelau,

        [LocaleCode("en-TO")]
        [Country("통가")]
        Tonga,

        [LocaleCode("en-PG")]
        [Country("파푸아뉴기니")]
        PapuaNewGuinea,

        [LocaleCode("fr-PF")]
        [Country("프랑스령 폴리네시아")]
        FrenchPolynesia,

        [LocaleCode("en-FJ")]
        [Country("피지")]
        Fiji,

        [LocaleCode("en-GG")]
        [Country("건지")]
        Guernsey,

        [LocaleCode("lv-LV")]
        [Country("라트비아")]
        Latvia,

        [LocaleCode("fr-LU")]
        [Country("룩셈부르크")]
        Luxembourg,

        [LocaleCode("de-LI")]
        [Country("리히텐슈타인")]
        Lichtenstein,

        [LocaleCode("en-IM")]
        [Country("맨섬")]
        IsleOfMan,

        [LocaleCode("fr-MC")]
        [Country("모나코")]
        Monaco,

        [LocaleCode("sr-ME")]
        [Country("몬테네그로")]
        Montenegro,

        [LocaleCode("mt-MT")]
        [Country("몰타")]
        Malta,

        /// <summary>
        /// VaticanCity's code uses the language la. The attribute returns whatever string is
        /// written here, and nothing in the enum checks that a language-region pair is one a
        /// culture library will accept.
        /// </summary>
        [LocaleCode("la-VA")]
        [Country("바티칸 시국")]
        VaticanCity,

        [LocaleCode("bs-BA")]
        [Country("보스니아 헤르체고비나")]
        BosniaAndHerzegovina,

        [LocaleCode("mk-MK")]
        [Country("북마케도니아")]
        Macedonia,

        [LocaleCode("bg-BG")]
        [Country("불가리아")]
        Bulgaria,

        [LocaleCode("en-GS")]
        [Country("사우스 조지아 및 사우스 샌드위치 제도")]
        SouthGeorgiaAndTheSouthSandwichIslands,

        [LocaleCode("it-SM")]
        [Country("산마리노")]
        SanMarino,

        [LocaleCode("sr-RS")]
        [Country("세르비아")]
        Serbia,

        [LocaleCode("no-SJ")]
        [Country("스발바르제도-얀마웬섬")]
        SvalbardAndJanMayen,

        [LocaleCode("sk-SK")]
        [Country("슬로바키아")]
        Slovakia,

        [LocaleCode("sl-SI")]
        [Country("슬로베니아")]
        Slovenia,

        [LocaleCode("is-IS")]
        [Country("아이슬란드")]
        Iceland,

        [LocaleCode("ca-AD")]
        [Country("안도라")]
        Andorra,

        [LocaleCode("sq-AL")]
        [Country("알바니아")]
        Albania,

        [LocaleCode("ti-ER")]
        [Country("에리트리아")]
        Eritrea,

        [LocaleCode("et-EE")]
        [Country("에스토니아")]
        Estonia,

        [LocaleCode("sv-AX")]
        [Country("올란드 제도")]
        AlandIslands,

        [LocaleCode("en-JE")]
        [Country("저지")]
        Jersey,

        [LocaleCode("en-GI")]
        [Country("지브롤터")]
        Gibraltar,

        [LocaleCode("sq-XK")]
        [Country("코소보")]
        Kosovo,

        [LocaleCode("hr-HR")]
        [Country("크로아티아")]
        Croatia,

        [LocaleCode("el-CY")]
        [Country("키프로스")]
        Cyprus,

        [LocaleCode("fo-FO")]
        [Country("페로 제도")]
        FaroeIslands,

        [LocaleCode("hu-HU")]
        [Country("헝가리")]
        Hungary,

        [LocaleCode("en-GY")]
        [Country("가이아나")]
        Guyana,

        [LocaleCode("fr-GP")]
        [Country("과들루프")]
        Guadeloupe,

        [LocaleCode("es-GT")]
        [Country("과테말라")]
        Guatemala,

        [LocaleCode("en-GD")]
        [Country("그레나다")]
        Grenada,

        [LocaleCode("kl-GL")]
        [Country("그린란드")]
        Greenland,

        [LocaleCode("en-AQ")]
        [Country("남극 대륙")]
        AntarcticContinent,

        [LocaleCode("es-NI")]
        [Country("니카라과")]
        Nicaragua,

        [LocaleCode("en-DM")]
        [Country("도미니카 연방")]
        Dominica,

        [LocaleCode("es-DO")]
        [Country("도미니카 공화국")]
        DominicanRepublic,

        [LocaleCode("fr-MQ")]
        [Country("마르티니크")]
        Martinique,

        [LocaleCode("en-MS")]
        [Country("몬트세랫")]
        Montserrat,

        [LocaleCode("en-VI")]
        [Country("미국령 버진아일랜드")]
        USVirginIslands,

        [LocaleCode("en-BB")]
        [Country("바베이도스")]
        Barbados,

        [LocaleCode("en-BS")]
        [Country("바하마")]
        Bahamas,

        [LocaleCode("en-BM")]
        [Country("버뮤다")]
        Bermuda,

        [LocaleCode("es-VE")]
        [Country("베네수엘라")]
        Venezuela,

        [LocaleCode("en-BZ")]
        [Country("벨리즈")]
        Belize,

        [LocaleCode("es-BO")]
        [Country("볼리비아")]
        Bolivia,

        [LocaleCode("nl-BQ")]
        [Country("사바")]
        Saba,

        [LocaleCode("fr-MF")]
        [Country("생마르탱")]
        SaintMartin,

        [LocaleCode("fr-BL")]
        [Country("생바르텔레미")]
        SaintBarthelemy,

        [LocaleCode("fr-PM")]
        [Country("생피에르 미클롱")]
        SaintPierreAndMiquelon,

        [LocaleCode("en-LC")]
        [Country("세인트 루시아")]
        SaintLucia,

        [LocaleCode("en-VC")]
        [Country("세인트 빈센트 그레나딘")]
        SaintVincentAndTheGrenadines,

        [LocaleCode("en-KN")]
        [Country("세인트 키츠 네비스")]
        SaintKittsAndNevis,

        [LocaleCode("nl-SR")]
        [Country("수리남")]
        Suriname,

        [LocaleCode("nl-AW")]
        [Country("아루바")]
        Aruba,

        [LocaleCode("ht-HT")]
        [Country("아이티")]
        Haiti,

        [LocaleCode("en-AG")]
        [Country("앤티가 바부다")]
        AntiguaAndBarbuda,

        [LocaleCode("es-SV")]
        [Country("엘살바도르")]
        ElSalvador,

        [LocaleCode("en-VG")]
        [Country("영국령 버진 아일랜드")]
        BritishVirginIslands,

        [LocaleCode("es-HN")]
        [Country("온두라스")]
        Honduras,

        [LocaleCode("es-UY")]
        [Country("우루과이")]
        Uruguay,

        [LocaleCode("en-JM")]
        [Country("자메이카")]
        Jamaica,

        [LocaleCode("en-KY")]
        [Country("케이맨 제도")]
        CaymanIslands,

        [LocaleCode("es-CR")]
        [Country("코스타리카")]
        CostaRica,

        [LocaleCode("es-CU")]
        [Country("쿠바")]
        Cuba,

        [LocaleCode("nl-CW")]
        [Country("퀴라소")]
        Curacao,

        [LocaleCode("en-TC")]
        [Country("터크스 케이커스 제도")]
        TurksAndCaicosIslands,

        [LocaleCode("en-TT")]
        [Country("트리니다드 토바고")]
        TrinidadAndTobago,

        [LocaleCode("es-PA")]
        [Country("파나마")]
        Panama,

        [LocaleCode("es-PY")]
        [Country("파라과이")]
        Paraguay,

        /// <summary>
        /// Country values are free display text. This one contains parentheses and an alternative
        /// name, and others such as SaintHelena run to several words, so code should show them as
        /// given and not parse them or expect a single token.
        /// </summary>
        [LocaleCode("en-FK")]
        [Country("포클랜드 제도(말비나스 군도)")]
        FalklandIslands,

        [LocaleCode("es-PR")]
        [Country("푸에르토리코")]
        PuertoRico,

        [LocaleCode("fr-GF")]
        [Country("프랑스령 기아나")]
        FrenchGuiana,

        [LocaleCode("ar-LB")]
        [Country("레바논")]
        Lebanon,

        [LocaleCode("ar-LY")]
        [Country("리비아")]
        Libya,

        [LocaleCode("ar-MA")]
        [Country("모로코")]
        Morocco,

        [LocaleCode("ar-MR")]
        [Country("모리타니")]
        Mauritania,

        [LocaleCode("ar-BH")]
        [Country("바레인")]
        Bahrain,

        [LocaleCode("ar-SD")]
        [Country("수단")]
        Sudan,

        [LocaleCode("ar-DZ")]
        [Country("알제리")]
        Algeria,

        [LocaleCode("ar-YE")]
        [Country("예멘")]
        Yemen,

        [LocaleCode("ar-OM")]
        [Country("오만")]
        Oman,

        [LocaleCode("ar-JO")]
        [Country("요르단")]
        Jordan,

        [LocaleCode("ar-IQ")]
        [Country("이라크")]
        Iraq,

        /// <summary>
        /// Iran sits among the ar members but uses fa. A run of consecutive values therefore cannot
        /// stand for one language, and grouping by language has to read each member's code.
        /// </summary>
        [LocaleCode("fa-IR")]
        [Country("이란")]
        Iran,

        [LocaleCode("ar-EG")]
        [Country("이집트")]
        Egypt,

        [LocaleCode("ar-TN")]
        [Country("튀니지")]
        Tunisia,

        /// <summary>
        /// SintMaarten closes the named-country group. SX is not among the ISO-style members below,
        /// so not every named country has a two-letter partner to convert to.
        /// </summary>
        [LocaleCode("en-SX")]
        [Country("신트마르턴")]
        SintMaarten,

        /// <summary>
        /// The members below come from the ISO country list the service regions use, plus the
        /// company locales (KO, TW, NW) and All for queries over every locale. Each ISO member
        /// carries its two-letter country code.
        /// </summary>
        [LocaleCode("all")]
        All,
        /// <summary>
        /// KO and NW carry no attribute at all. They return nothing for LocaleCode, Country,
        /// LanguagePakCode or CountryCode, so only their names or numbers identify them. This
        /// differs from All just above, whose lowercase code all is available for queries that take
        /// a code string.
        /// </summary>
        KO,
        NW,

        /// <summary>
        /// ko_KR uses an underscore because an identifier cannot hold a hyphen. Its ToString gives
        /// ko_KR while its attribute gives ko-KR, so code that compares names with codes has to
        /// convert one form or read the attribute.
        /// </summary>
        [LocaleCode("ko-KR")]
        ko_KR,

        /// <summary>
        /// From AD onward each member's name equals its CountryCode, and the members run in
        /// alphabetical order of that code, so their numbers rise with the code. A code inserted
        /// between AD and AE would push AE and everything after it up by one, which alters any
        /// stored values for them.
        /// </summary>
        [CountryCode("AD")]
        AD,

        [CountryCode("AE")]
        AE,

        [CountryCode("AF")]
        AF,

        [CountryCode("AG")]
        AG,

        [CountryCode("AI")]
        AI,

        [CountryCode("AL")]
        AL,

        [CountryCode("AM")]
        AM,

        [CountryCode("AO")]
        AO,

        [CountryCode("AQ")]
        AQ,

        [CountryCode("AR")]
        AR,

        /// <summary>
        /// AS, DO, IN and IS compile as member names because the C# keywords as, do, in and is are
        /// lowercase and identifiers are case-sensitive. The same holds for every uppercase
        /// two-letter code in this list.
        /// </summary>
        [CountryCode("AS")]
        AS,

        [CountryCode("AT")]
        AT,

        [CountryCode("AU")]
        AU,

        [CountryCode("AW")]
        AW,

        [CountryCode("AX")]
        AX,

        [CountryCode("AZ")]
        AZ,

        [CountryCode("BA")]
        BA,

        [CountryCode("BB")]
        BB,

        [CountryCode("BD")]
        BD,

        [CountryCode("BE")]
        BE,

        [CountryCode("BF")]
        BF,

        [CountryCode("BG")]
        BG,

        [CountryCode("BH")]
        BH,

        [CountryCode("BI")]
        BI,

        [CountryCode("BJ")]
        BJ,

        [CountryCode("BL")]
        BL,

        [CountryCode("BM")]
        BM,

        [CountryCode("BN")]
        BN,

        [CountryCode("BO")]
        BO,

        [CountryCode("BQ")]
        BQ,

        [CountryCode("BR")]
        BR,

        [CountryCode("BS")]
        BS,

        [CountryCode("BT")]
        BT,

        [CountryCode("BV")]
        BV,

        [CountryCode("BW")]
        BW,

        [CountryCode("BY")]
        BY,

        [CountryCode("BZ")]
        BZ,

        [CountryCode("CA")]
        CA,

        [CountryCode("CC")]
        CC,

        [CountryCode("CD")]
        CD,

        [CountryCode("CF")]
        CF,

        [CountryCode("CG")]
        CG,

        [CountryCode("CH")]
        CH,

        [CountryCode("CI")]
        CI,

        [CountryCode("CK")]
        CK,

        [CountryCode("CL")]
        CL,

        [CountryCode("CM")]
        CM,

        [CountryCode("CO")]
        CO,

        [CountryCode("CR")]
        CR,

        [CountryCode("CU")]
        CU,

        [CountryCode("CV")]
        CV,

        [CountryCode("CW")]
        CW,

        [CountryCode("CX")]
        CX,

        [CountryCode("CY")]
        CY,

        [CountryCode("CZ")]
        CZ,

        [CountryCode("DE")]
        DE,

        [CountryCode("DJ")]
        DJ,

        [CountryCode("DK")]
        DK,

        [CountryCode("DM")]
        DM,

        [CountryCode("DO")]
        DO,

        [CountryCode("DZ")]
        DZ,

        [CountryCode("EC")]
        EC,

        [CountryCode("EE")]
        EE,

        [CountryCode("EG")]
        EG,

        [CountryCode("EH")]
        EH,

        [CountryCode("ER")]
        ER,

        [CountryCode("ES")]
        ES,

        [CountryCode("ET")]
        ET,

        [CountryCode("FI")]
        FI,

        [CountryCode("FJ")]
        FJ,

        [CountryCode("FK")]
        FK,

        [CountryCode("FM")]
        FM,

        [CountryCode("FO")]
        FO,

        [CountryCode("FR")]
        FR,

        [CountryCode("GA")]
        GA,

        [CountryCode("GB")]
        GB,

        [CountryCode("GD")]
        GD,

        [CountryCode("GE")]
        GE,

        [CountryCode("GF")]
        GF,

        [CountryCode("GG")]
        GG,

        [CountryCode("GH")]
        GH,

        [CountryCode("GI")]
        GI,

        [CountryCode("GL")]
        GL,

        [CountryCode("GM")]
        GM,

        [CountryCode("GN")]
        GN,

        [CountryCode("GP")]
        GP,

        [CountryCode("GQ")]
        GQ,

        [CountryCode("GR")]
        GR,

        [CountryCode("GS")]
        GS,

        [CountryCode("GT")]
        GT,

        [CountryCode("GU")]
        GU,

        [CountryCode("GW")]
        GW,

        [CountryCode("GY")]
        GY,

        [CountryCode("HK")]
        HK,

        [CountryCode("HM")]
        HM,

        [CountryCode("HN")]
        HN,

        [CountryCode("HR")]
        HR,

        [CountryCode("HT")]
        HT,

        [CountryCode("HU")]
        HU,

        [CountryCode("ID")]
        ID,

        [CountryCode("IE")]
        IE,

        [CountryCode("IL")]
        IL,

        [CountryCode("IM")]
        IM,

        [CountryCode("IN")]
        IN,

        [CountryCode("IO")]
        IO,

        [CountryCode("IQ")]
        IQ,

        [CountryCode("IR")]
        IR,

        [CountryCode("IS")]
        IS,

        [CountryCode("IT")]
        IT,

        [CountryCode("JE")]
        JE,

        [CountryCode("JM")]
        JM,

        [CountryCode("JO")]
        JO,

        [CountryCode("JP")]
        JP,

        [CountryCode("KE")]
        KE,

        [CountryCode("KG")]
        KG,

        [CountryCode("KH")]
        KH,

        [CountryCode("KI")]
        KI,

        [CountryCode("KM")]
        KM,

        [CountryCode("KN")]
        KN,

        /// <summary>
        /// KR and the named Korea are separate values, and nothing in the enum links them.
        /// Converting between the groups has to go through the attributes, for example by matching
        /// the region after the hyphen in Korea's ko-KR to KR's CountryCode.
        /// </summary>
        [CountryCode("KR")]
        KR,

        [CountryCode("KW")]
        KW,

        [CountryCode("KY")]
        KY,

        [CountryCode("KZ")]
        KZ,

        [CountryCode("LA")]
        LA,

        [CountryCode("LB")]
        LB,

        [CountryCode("LC")]
        LC,

        [CountryCode("LI")]
        LI,

        [CountryCode("LK")]
        LK,

        [CountryCode("LR")]
        LR,

        [CountryCode("LS")]
        LS,

        [CountryCode("LT")]
        LT,

        [CountryCode("LU")]
        LU,

        [CountryCode("LV")]
        LV,

        [CountryCode("LY")]
        LY,

        [CountryCode("MA")]
        MA,

        [CountryCode("MC")]
        MC,

        [CountryCode("MD")]
        MD,

        [CountryCode("ME")]
        ME,

        [CountryCode("MF")]
        MF,

        [CountryCode("MG")]
        MG,

        [CountryCode("MH")]
        MH,

        [CountryCode("MK")]
        MK,

        [CountryCode("ML")]
        ML,

        [CountryCode("MM")]
        MM,

        [CountryCode("MN")]
        MN,

        [CountryCode("MO")]
        MO,

        [CountryCode("MP")]
        MP,

        [CountryCode("MQ")]
        MQ,

        [CountryCode("MR")]
        MR,

        [CountryCode("MS")]
        MS,

        [CountryCode("MT")]
        MT,

        [CountryCode("MU")]
        MU,

        [CountryCode("MV")]
        MV,

        [CountryCode("MW")]
        MW,

        [CountryCode("MX")]
        MX,

        [CountryCode("MY")]
        MY,

        [CountryCode("MZ")]
        MZ,

        [CountryCode("NA")]
        NA,

        [CountryCode("NC")]
        NC,

        [CountryCode("NE")]
        NE,

        [CountryCode("NF")]
        NF,

        [CountryCode("NG")]
        NG,

        [CountryCode("NI")]
        NI,

        [CountryCode("NL")]
        NL,

        [CountryCode("NO")]
        NO,

        [CountryCode("NP")]
        NP,

        [CountryCode("NR")]
        NR,

        [CountryCode("NU")]
        NU,

        [CountryCode("NZ")]
        NZ,

        [CountryCode("OM")]
        OM,

        [CountryCode("PA")]
        PA,

        [CountryCode("PE")]
        PE,

        [CountryCode("PF")]
        PF,

        [CountryCode("PG")]
        PG,

        [CountryCode("PH")]
        PH,

        [CountryCode("PK")]
        PK,

        [CountryCode("PL")]
        PL,

        [CountryCode("PM")]
        PM,

        [CountryCode("PN")]
        PN,

        [CountryCode("PR")]
        PR,

        [CountryCode("PS")]
        PS,

        [CountryCode("PT")]
        PT,

        [CountryCode("PW")]
        PW,

        [CountryCode("PY")]
        PY,

        [CountryCode("QA")]
        QA,

        [CountryCode("RE")]
        RE,

        [CountryCode("RO")]
        RO,

        [CountryCode("RS")]
        RS,

        [CountryCode("RU")]
        RU,

        [CountryCode("RW")]
        RW,

        [CountryCode("SA")]
        SA,

        [CountryCode("SB")]
        SB,

        [CountryCode("SC")]
        SC,

        [CountryCode("SD")]
        SD,

        [CountryCode("SE")]
        SE,

        [CountryCode("SG")]
        SG,

        [CountryCode("SH")]
        SH,

        [CountryCode("SI")]
        SI,

        [CountryCode("SJ")]
        SJ,

        [CountryCode("SK")]
        SK,

        [CountryCode("SL")]
        SL,

        [CountryCode("SM")]
        SM,

        [CountryCode("SN")]
        SN,

        [CountryCode("SO")]
        SO,

        [CountryCode("SR")]
        SR,

        [CountryCode("ST")]
        ST,

        [CountryCode("SV")]
        SV,

        [CountryCode("SZ")]
        SZ,

        [CountryCode("TC")]
        TC,

        [CountryCode("TD")]
        TD,

        [CountryCode("TF")]
        TF,

        [CountryCode("TG")]
        TG,

        [CountryCode("TH")]
        TH,

        [CountryCode("TJ")]
        TJ,

        [CountryCode("TK")]
        TK,

        [CountryCode("TL")]
        TL,

        [CountryCode("TM")]
        TM,

        [CountryCode("TN")]
        TN,

        [CountryCode("TO")]
        TO,

        [CountryCode("TR")]
        TR,

        [CountryCode("TT")]
        TT,

        [CountryCode("TV")]
        TV,

        /// <summary>
        /// TW has only a CountryCode. Code that needs a locale string for it must go through Taiwan
        /// and its zh-TW code instead.
        /// </summary>
        [CountryCode("TW")]
        TW,

        [CountryCode("TZ")]
        TZ,

        [CountryCode("UA")]
        UA,

        [CountryCode("UG")]
        UG,

        [CountryCode("UM")]
        UM,

        [CountryCode("UY")]
        UY,

        [CountryCode("UZ")]
        UZ,

        [CountryCode("VA")]
        VA,

        [CountryCode("VC")]
        VC,

        [CountryCode("VE")]
        VE,

        [CountryCode("VG")]
        VG,

        [CountryCode("VI")]
        VI,

        [CountryCode("VU")]
        VU,

        [CountryCode("WF")]
        WF,

        [CountryCode("WS")]
        WS,

        [CountryCode("XK")]
        XK,

        /// <summary>
        /// XX follows XK and precedes YE, so the alphabetical order of the ISO-style group holds
        /// here too. As with every member from AD on, its name matches its code.
        /// </summary>
        [CountryCode("XX")]
        XX,

        [CountryCode("YE")]
        YE,

        [CountryCode("YT")]
        YT,

        [CountryCode("ZA")]
        ZA,

        [CountryCode("ZM")]
        ZM,

        /// <summary>
        /// ZW is the last Locale member and so has the highest value. Adding new members after it
        /// is the only placement that leaves every existing number unchanged.
        /// </summary>
        [CountryCode("ZW")]
        ZW,
    }

    /// <summary>
    /// Values follow position: LeaveOpen 0, Minimize 1, SystemTray 2. No member carries an
    /// attribute, so any label shown for them has to come from the name or be supplied by the
    /// caller.
    /// </summary>
    public enum StartGameAppBehavior
    {
        /// <summary>
        /// LeaveOpen is value 0, so a setting of this type that was never assigned reads as
        /// LeaveOpen rather than as a missing choice.
        /// </summary>
        LeaveOpen,

        Minimize,

        /// <summary>
        /// Casting an integer outside 0 to 2 to this type succeeds in C# without error. A switch
        /// over the three members therefore needs a default branch for stored values that match
        /// none of them.
        /// </summary>
        SystemTray,
    }

    /// <summary>
    /// Values follow position from LogInWeb 0 to AutoLoginFromPurpleOn 5. The enum has no Flags
    /// attribute, so each value is one exclusive choice, not a set of bits to combine.
    /// </summary>
    public enum SignInType
    {
        /// <summary>
        /// LogInWeb is value 0 and so the default. A sign-in whose type was never set cannot be
        /// told apart from a web log-in by this value alone.
        /// </summary>
        LogInWeb,

        ThirdParty,

        /// <summary>
        /// Combining values with | does not give a meaningful set. For example, Session (2) |
        /// TokenAfterSignUp (3) is 3, which reads back as TokenAfterSignUp alone, so callers must
        /// store one member rather than OR them together.
        /// </summary>
        Session,

        TokenAfterSignUp,

        /// <summary>
        /// PurpleSignInSession is value 4 and separate from Session at 2. A check for Session does
        /// not match it, so code that treats both as session-based must test each one.
        /// </summary>
        PurpleSignInSession,

        /// <summary>
        /// AutoLoginFromPurpleOn is the last and highest value, 5. Appending after it keeps earlier
        /// numbers stable, while inserting a member above it would change its number and the
        /// numbers of any members between.
        /// </summary>
        AutoLoginFromPurpleOn,
    }
}
