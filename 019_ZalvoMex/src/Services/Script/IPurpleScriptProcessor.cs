/*
 * Checks and runs scripts by execution type, and flags whether game registry deletion is
 * prevented.
 */
using Formula.Core.Types;

namespace ZalvoMex.Services.Script
{
    internal interface IPurpleScriptProcessor
    {
        bool IsPreventGameRegistryDeletion { get; }

        bool CanExecute(ScriptExecutionType scriptExecutionType);

        void Execute(ScriptExecutionType scriptExecutionType);
    }
}
