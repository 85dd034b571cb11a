using System;
using Formula.Data.Models;

namespace Formula.Agents.Models
{
    /// <summary>
    /// The base constructor runs first, so an empty gameId or path is reported before any null
    /// delegate here.
    /// </summary>
    public class UpdateStartRequestParameter : UpdateRequestParameter
    {
        public UpdateStartRequestParameter(string gameId, string path, string updateServerAddress, bool useFileCheck, UpdateErrorDelegate errorHandler, UpdateEventDelegate stoppedDelegate, UpdateEventDelegate finishedDelegate, UpdateEventDelegate pausedDelegate, UpdateProgressDelegate progressDelegate, UpdateProgressDelegate fileCheckProgressDelegate, string languagePak, string tag, CompanyId serviceRegion = default(CompanyId)) : base(gameId, path)
        {
            UpdateServerAddress = updateServerAddress;
            // The enum is stored as an int. When serviceRegion is omitted, default(CompanyId) is
            // the zero value, so ServiceRegionId is 0.
            ServiceRegionId = (int)serviceRegion;
            UseFileCheck = useFileCheck;
            // Each of the six callbacks must be non-null and is checked in order, so the first
            // null one names itself in the exception. updateServerAddress, languagePak and tag are
            // not checked.
            ErrorHandler = errorHandler ?? throw new ArgumentNullException(nameof(errorHandler));
            StoppedDelegate = stoppedDelegate ?? throw new ArgumentNullException(nameof(stoppedDelegate));
            FinishedHandler = finishedDelegate ?? throw new ArgumentNullException(nameof(finishedDelegate));
            PausedDelegate = pausedDelegate ?? throw new ArgumentNullException(nameof(pausedDelegate));
            ProgressDelegate = progressDelegate ?? throw new ArgumentNullException(nameof(progressDelegate));
            // ProgressDelegate and FileCheckProgressDelegate share a type, so swapping these two
            // arguments at a call site still compiles and silently routes progress to the wrong
            // callback.
            FileCheckProgressDelegate = fileCheckProgressDelegate ?? throw new ArgumentNullException(nameof(fileCheckProgressDelegate));
            // LanguagePak and Tag can be null or empty, because nothing checks them.
            LanguagePak = languagePak;
            Tag = tag;
        }

        public string UpdateServerAddress { get; }

        public int ServiceRegionId { get; }

        public bool UseFileCheck { get; }

        public UpdateErrorDelegate ErrorHandler { get; }

        public UpdateEventDelegate StoppedDelegate { get; }

        public UpdateEventDelegate FinishedHandler { get; }

        public UpdateEventDelegate PausedDelegate { get; }

        public UpdateProgressDelegate ProgressDelegate { get; }

        public UpdateProgressDelegate FileCheckProgressDelegate { get; }

        public string LanguagePak { get; }

        public string Tag { get; }
    }
}
