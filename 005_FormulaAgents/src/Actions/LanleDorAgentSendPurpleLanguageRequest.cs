/*
 * Sends a language setting to the agent and completes with true when the language response
 * arrives. The constructor rejects a missing language, so every request carries a non-empty value.
 */
using System;
using PurpleAgentRemote;
using PurpleAgentRemote.protocol.SetPurpleLanguage;
using PurpleAgentRemote.protocol.SetPurpleLanguage.Response;
using System.Diagnostics.CodeAnalysis;

namespace Formula.Agents.Actions
{
    public class LanleDorAgentSendPurpleLanguageRequest : LanleDorAgentBooleanResultActionBase
    {
        readonly string _language;


        public LanleDorAgentSendPurpleLanguageRequest(string language)
        {
            // Failing here, at construction, keeps an empty language from ever reaching the
            // remote.
            if (string.IsNullOrEmpty(language))
            {
                throw new ArgumentException("language cannot be null or empty", nameof(language));
            }
            _language = language;
        }
        
        protected override void InvokeCore(Remote remote)
        {
            if (remote == null)
            {
                throw new System.ArgumentNullException("remote");
            }
            remote.Request(new Request(_language));
        }

        public override void OnSetPurpleLanguageResponse(SetPurpleLanguageEventArgs res)
        {
            // The response body is not inspected; any language response counts as success.
            TrySetResult(true);
        }
    }
}
