/*
 * Wraps a failure tied to one game id, with the inner exception as its cause, and copies that id
 * into a log property bag or onto a log parameter object.
 */
using System;
using System.Collections.Generic;
using Formula.Services.Log.Models;
using Formula.Services.Log.Models.Logis.Params;

namespace Formula.Install.Exceptions
{
    public class GameInstallException : Exception
    {
        public GameInstallException(string gameId, Exception innerException)
            : base("Encountered exception, see details.", innerException)
        {
            GameId = gameId;
        }

        public string GameId { get; }

        public StringProps GenerateProps(IDictionary<string, string>? values = null)
        {
            return new StringProps(values)
                .Add(nameof(GameId), GameId);
        }

        public void SetGameParams(ref GameParams gameParams)
        {
            // ref lets a null argument be replaced, so the caller's variable ends up holding the
            // new instance.
            gameParams ??= new GameParams();
            gameParams.GameId = GameId;
        }
    }
}
