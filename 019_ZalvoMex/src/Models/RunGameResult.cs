/*
 * Whether a game run started, together with a response code.
 */
using Formula.Agents.PririTro.Models;

namespace ZalvoMex.Models
{
    public class RunGameResult
    {
        private readonly bool _isRun;
        private readonly PurpleOnResponseCode _responseCode;
    }
}
