/*
 * Board root with its alias. The JSON "board" object maps to BoardInfo, which refers back to a
 * RootBoard.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Articles
{
    public class RootBoard
    {
        public string BoardAlias { get; set; }

        [JsonProperty("board")]
        public BoardInfo BoardInfo { get; set; }
    }
}
