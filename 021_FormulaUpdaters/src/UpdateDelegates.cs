/*
 * Internal callback signatures, each carrying one piece of update status: a level number, a total
 * size, log text with its level, a progress snapshot, the starting mode, a string on finish, an
 * error or a version. The pause and stop callbacks carry no arguments.
 */
using Formula.Updaters.Data;

namespace Formula.Updaters
{
    // 메시지 Delegates
    internal delegate void UpdateCompletedLevelDelegate(int level);
    internal delegate void UpdateInfoDelegate(double totalSize);
    internal delegate void UpdateLogDelegate(string msg, UpdateLogLevel level);
    /// <summary>
    /// The UpdateProgressInfo it receives computes its percentages from its own sizes and counts.
    /// </summary>
    internal delegate void UpdateProgressDelegate(UpdateProgressInfo updateProgressInfo);
    internal delegate void UpdateStartDelegate(TinyUpdateMode tinyUpdateMode);
    internal delegate void UpdateFinishedDelegate(string ipListStr);
    internal delegate void UpdateErrorDelegate(UpdateError error);
    internal delegate void UpdateVersionDelegate(int version);
    internal delegate void UpdatePauseDelegate();
    internal delegate void UpdateStopDelegate();
}
