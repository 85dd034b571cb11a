/*
 * Carries a game's P2P and forward-update settings as plain properties; every number is a uint, so
 * an unset one reads as zero and none can be negative.
 */
namespace Formula.Data.Models
{
    public class VersionInfoForward
    {
        // Game Profile
        public string GameId { get; set; }

        // Screening Task
        public uint P2PEnableFlag { get; set; }

        public uint P2PPeerCount { get; set; }

        // gamebase
        public uint ForwardVersion { get; set; }

        public uint ForwardMultiVersionUpdateMode { get; set; }

        public uint ForwardSequentialUpdateThreshold { get; set; }

        public uint ForwardDirectUpdateThreshold { get; set; }

        public string ForwardFileInfoHashValue { get; set; }
    }
}
