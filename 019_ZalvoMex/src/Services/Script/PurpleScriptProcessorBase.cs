using Formula.Core.Types;
using Formula.Data.Models;
using Formula.Services.Log.Handlers;

namespace ZalvoMex.Services.Script
{
    /// <summary>
    /// 퍼플 스크립트 아이템 프로세서 추상 클래스
    /// </summary>
    internal abstract class PurpleScriptProcessorBase : IPurpleScriptProcessor
    {
        /// <summary>
        /// Tokens in script items that are swapped for real folder paths before a step runs. A
        /// token left unreplaced stays in the path as literal text.
        /// </summary>
        private const string InstallDir = "%INSTALLDIR%"; // 기본 설치 경로 파라미터
        private const string UserMyDocs = "%USER_MYDOCS%"; // 내 문서 폴더 파라미터
        private const string LocalAppData = "%LOCALAPPDATA%"; // 로컬 AppData 폴더 패러미터
        private const string PurplePath = "%PURPLEPATH%"; // 퍼플 경로 파라미터
        /// <summary>
        /// The script items this processor runs, kept in the order they were given.
        /// </summary>
        private readonly PurpleScriptItem[] _scriptItems;
        private readonly ILogHandler _logHandler;
        /// <summary>
        /// Base install folder that replaces the %INSTALLDIR% token.
        /// </summary>
        private readonly string _installDirectory;
        private readonly string _installedPath;

        /// <summary>
        /// Each subclass decides which execution types it handles, so one script file can carry
        /// both install and uninstall items.
        /// </summary>
        public abstract bool CanExecute(ScriptExecutionType scriptExecutionType);

        /// <summary>
        /// 스크립트 실행
        /// </summary>
        /// <param name="scriptExecutionType">스크립트 실행 타입</param>
        public abstract void Execute(ScriptExecutionType scriptExecutionType);
    }
}
