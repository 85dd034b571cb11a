/*
 * Sends a shortcut boss-key request with the given key and completes with true once the shortcut
 * boss-key response arrives.
 */
using PurpleAgentRemote;
using PurpleAgentRemote.protocol.ShortcutBosskey;
using PurpleAgentRemote.protocol.ShortcutBosskey.Response;
using System;

namespace Formula.Agents.Actions
{
    public class LanleDorAgentShortcutBossKeyRequest : LanleDorAgentBooleanResultActionBase
    {
        readonly string _bossKey;

        public LanleDorAgentShortcutBossKeyRequest(string bossKey)
        {
            _bossKey = bossKey;
        }

        protected override void InvokeCore(Remote remote)
        {
            if (remote == null)
            {
                throw new ArgumentNullException("remote");
            }

            if (string.IsNullOrEmpty(_bossKey))
            {
                TrySetResult(false);
            }
            remote.Request(new Request(_bossKey));
        }

        public override void OnShortcutBosskeyResponse(ShortcutBosskeyEventArgs res)
        {
            // Success here reflects only that a response came back; its content is not checked.
            TrySetResult(true);
        }
    }
}
