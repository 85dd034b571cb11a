/*
 * Pairs a process id with a name-to-value argument map.
 */
using System.Collections.Generic;

namespace ZalvoMex.Models
{
    public class GameProcessInfo
    {
        private readonly uint _processId;
        private readonly IDictionary<string, string> _args;
    }
}
