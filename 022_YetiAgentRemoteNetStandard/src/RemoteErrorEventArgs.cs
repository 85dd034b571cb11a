/*
 * Carries a RemoteError to RemoteError event handlers; YetiAgentRemote raises that event only with
 * a non-null error.
 */
using System;

namespace YetiAgentRemote.NetStandard
{
    public class RemoteErrorEventArgs : EventArgs
    {
        public RemoteErrorEventArgs(RemoteError remoteError)
        {
            RemoteError = remoteError;
        }

        public RemoteError RemoteError { get; set; }
    }
}
