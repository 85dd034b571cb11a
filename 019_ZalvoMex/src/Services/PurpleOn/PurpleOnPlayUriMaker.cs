/*
 * A class holding three private short string code constants.
 */
using Formula.Data.GameServices;

namespace ZalvoMex.Services.PurpleOn
{
    public class PurpleOnPlayUriMaker
    {
        private const string LW = "linw";
        private const string L2M = "l2m";
        private const string L2 = "lin2";
    }
}
