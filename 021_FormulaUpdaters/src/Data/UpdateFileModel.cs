/*
 * XML-bound settings for 32-bit and 64-bit game executables, each switched by a use attribute and
 * carrying a path; GameExecutionInfo holds one of each.
 */
using System.Xml.Serialization;

namespace Formula.Updaters.Data
{
    [XmlRoot("game_32bit_execution")]
    public class Game32BitExecution
    {
        private const string On = "on";

        [XmlAttribute("use")] public string Use { get; set; }
        [XmlAttribute("path")] public string Path { get; set; }

        /// <summary>
        /// Exact, case-sensitive match, so "On" or a missing attribute counts as off.
        /// </summary>
        public bool IsUse => Use == On;
    }

    [XmlRoot("game_64bit_execution")]
    public class Game64BitExecution
    {
        private const string On = "on";

        [XmlAttribute("use")] public string Use { get; set; }
        [XmlAttribute("path")] public string Path { get; set; }

        public bool IsUse => Use == On;
    }

    public class GameExecutionInfo
    {
        public Game64BitExecution Game64BitExecution { get; set; }
        public Game32BitExecution Game32BitExecution { get; set; }
    }
}
