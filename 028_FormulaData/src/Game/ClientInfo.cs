/*
 * Describes the game client binary and build type, how it is launched, and whether it has 32-bit
 * and 64-bit builds.
 */
namespace Formula.Data.Game
{
    public class ClientInfo
    {
        public DetailBinaryType GameBinaryType { get; set; }

        public GameBuildType GameBuildType { get; set; }
        public bool UseGameServerInfoArgument { get; set; }
        public bool IsSupportGame64BitClient { get; set; }
        public bool IsSupportGame32BitClient { get; set; }
        /// <summary>
        /// Recomputed on each read, and true only when both the 64-bit and the 32-bit flags are
        /// set.
        /// </summary>
        public bool IsSupportMultiClient => IsSupportGame64BitClient && IsSupportGame32BitClient;
        public string Game64BitClientPath { get; set; }
        public string Arguments { get; set; }
    }
}
