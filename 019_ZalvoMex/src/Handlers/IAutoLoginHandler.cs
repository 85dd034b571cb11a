/*
 * A contract for a disposable handler that raises a token sign-in request.
 */
using System;
using ZalvoMex.Models;

namespace ZalvoMex.Handlers
{
    public interface IAutoLoginHandler : IDisposable
    {
        event EventHandler<TokenSignInInfo> RequestAutoLogin;
    }
}
