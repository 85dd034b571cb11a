/*
 * Base type for update requests: a game id and a path, both checked when constructed. A null or
 * empty value throws ArgumentException. The setters are public, so values assigned later skip the
 * check.
 */
using System;

namespace Formula.Agents.Models
{
    public class UpdateRequestParameter
    {
        public UpdateRequestParameter(string gameId, string path)
        {
            if (string.IsNullOrEmpty(gameId))
            {
                throw new ArgumentException("'gameId' cannot be null or empty", nameof(gameId));
            }

            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentException("'path' cannot be null or empty", nameof(path));
            }

            GameId = gameId;
            Path = path;
        }
        public string GameId { get; set; }
        public string Path { get; set; }
    }
}
