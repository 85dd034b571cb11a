using Formula.Domain;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Data.Contents;
using Formula.Storage;

using Newtonsoft.Json;
using ReactiveUI;

namespace ZalvoMex.Services
{
    /// <summary>
    /// Shows a special tooltip at most once per day.
    /// </summary>
    public sealed class SpecialTooltipService : ReactiveObject, ISpecialTooltipService
    {
        /// <summary>
        /// The saved value joins its parts with this character.
        /// </summary>
        private const char SpecialTooltipConcatCharacter = '_';
        /// <summary>
        /// Date part of the saved value, e.g. 20240105 is written as yyyyMMdd.
        /// </summary>
        private const string SpecialTooltipDateFormat = "yyyyMMdd";

        /// <summary>
        /// Format of the value stored when the tooltip is shown.
        /// </summary>
        private readonly string _specialTooltipValueFormat;

        private readonly ILogHandler _logHandler;
        private readonly IFileStorageService _fileStorageService;
        private SpecialTooltipContentInfo _contentInfo;
    }
}
