using System.ComponentModel;
// ReSharper disable MemberCanBePrivate.Global
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Formula.Data.Models
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public enum GameRegionCode
    {
        /// <summary>
        /// XmlEnum and Description both hold the short code; change them together so XML and
        /// display text stay in step.
        /// </summary>
        [XmlEnum("na")]
        [Description("na")]
        NorthAmerica = 0,

        [XmlEnum("eu")]
        [Description("eu")]
        Europe = 1,

        [XmlEnum("kr")]
        [Description("kr")]
        Korea = 2
    }
    
    /// <summary>
    /// Region entry carrying the region code and launch argument format for the game executable.
    /// </summary>
    public class GameRegion
    {
        public GameRegionCode Code { get; set; }

        /// <summary>
        /// Kept only so older data still binds; new code should not read it.
        /// </summary>
        [System.Obsolete("ClassicRegionCode is deprecated, please use just RegionKey instead.")]
        public string ClassicRegionCode { get; set; }

        // Game Profile의 항목
        // 클라이언트 option에 매칭해야하는 Game App Id
        // 보통은 GameId와 같으나 뀸 Web 서비스는 별도로 필요하다
        public string GameAppId { get; set; }

        // Game Arguments
        // 게임 실행파일 실행시 부가 옵션
        // 테섭 클라이언트를 실행시킬때 넘기는 등
        // Region, Realm정보를 넘길대 사용한다.
        public string GameArgumentFormat { get; set; }
    }
}
