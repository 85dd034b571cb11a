
/*
 * A progress context extended with a settable self-update status and two settable flags, one for
 * expanded progress and one for the latest version.
 */
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;

using Formula.Services.Log.Handlers;
using ZalvoMex.Services.SelfUpdate;

namespace ZalvoMex.Services
{
    public interface IPurpleMajorUpdateContext : IProgressContext
    {
        ZalvoMex.Services.SelfUpdate.SelfUpdateStatus SelfUpdateStatus { get; set; }
        bool IsProgressExpanded { get; set; }
        bool IsLatestVersion { get; set; }
    }
}
