/*
 * A sealed processor for install scripts on the shared processor base, keeping a set-flag value, a
 * success exit code and a process timeout.
 */
using System;
using Formula.Core.Extensions;
using Formula.Core.Types;

namespace ZalvoMex.Services.Script
{
    /// <summary>
    /// 설치 퍼플 스크립트 아이템 프로세서
    /// </summary>
    internal sealed class InstallPurpleScriptProcessor : PurpleScriptProcessorBase
    {
        private const int SetFlagValue = 1;
        private const int SuccessExitCode = 0;
        private readonly TimeSpan _defaultExternalProcessTimeout;
    }
}
