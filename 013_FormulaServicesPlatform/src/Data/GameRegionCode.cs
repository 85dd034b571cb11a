/*
 * Three regions, each written by XmlSerializer as the same short code given in its Description,
 * plus a ResourceKey string.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Formula.Services.Platform.Data
{
    public enum GameRegionCode
    {
        [XmlEnum(Name = "na")][Description("na")][ResourceKey("GameRegionNorthAmerica")] NorthAmerica,
        [XmlEnum(Name = "eu")][Description("eu")][ResourceKey("GameRegionEurope")] Europe,
        [XmlEnum(Name = "kr")][Description("kr")][ResourceKey("GameRegionKorea")] Korea,
    }
}
