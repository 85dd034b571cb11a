/*
 * Answers the box's token request by asking the box service to send the signed-in user's token.
 */
using System;
using Autofac;
using Formula.Services.Log.Handlers;

namespace ZalvoMex.Services.Agent
{
    public class PurpleBoxReceiver : IPurpleBoxReceiver
    {
        private readonly Lazy<IPurpleBoxService> _lazyPurpleBoxService;

        public PurpleBoxReceiver(Lazy<IPurpleBoxService> lazyPurpleBoxService)
        {
            _lazyPurpleBoxService = lazyPurpleBoxService;
        }

        /// <summary>
        /// Answers with a fresh box token.
        /// </summary>
        public void GetToken(string arg)
        {
            // The returned task is not awaited, so the token is fetched and sent in the background
            // and any failure is not seen here.
            _lazyPurpleBoxService.Value.SendPurpleBoxTokenAsync();
        }
    }  
}
