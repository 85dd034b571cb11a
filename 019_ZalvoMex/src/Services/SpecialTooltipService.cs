/*
 * Decides whether a special tooltip is offered. The shown mark is text made from the tooltip's
 * version date and today's date, kept in file storage. SetSpecialTooltipVersionToLocal writes the
 * mark. UpdateSpecialTooltipInfo compares against it and publishes the result through ContentInfo.
 */
using System;
using Formula.Core.Helpers;
using Formula.Domain;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Data.Contents;
using Formula.Storage;

using Newtonsoft.Json;
using ReactiveUI;

namespace ZalvoMex.Services
{
    public sealed class SpecialTooltipService : ReactiveObject, ISpecialTooltipService
    {
        private const char SpecialTooltipConcatCharacter = '_';
        private const string SpecialTooltipDateFormat = "yyyyMMdd";

        private readonly string _specialTooltipValueFormat;

        private readonly ILogHandler _logHandler;
        private readonly IFileStorageService _fileStorageService;
        private SpecialTooltipContentInfo _contentInfo;

        public SpecialTooltipService(ILogHandler logHandler, IFileStorageService fileStorageService)
        {
            _logHandler = logHandler;
            _fileStorageService = fileStorageService;
            // Version date and the day it was shown, e.g. 20240105_20240107.
            _specialTooltipValueFormat = "{0:" + SpecialTooltipDateFormat + "}" + SpecialTooltipConcatCharacter + "{1:" + SpecialTooltipDateFormat + "}";
        }

        public SpecialTooltipContentInfo ContentInfo
        {
            get => _contentInfo;
            private set => this.RaiseAndSetIfChanged(ref _contentInfo, value);
        }

        /// <summary>
        /// The tooltip is offered when it is switched on and its version was not already shown today.
        /// </summary>
        public void UpdateSpecialTooltipInfo(SpecialTooltipContentInfo contentInfo)
        {
            // Today's date is part of the mark, so a mark written one day no longer matches the
            // next and the tooltip is offered again. A new version also breaks the match. A
            // missing mark reads as null and never matches.
            var isShowable = contentInfo?.Property?.Show == true
                && _fileStorageService.GetObjectOrDefaultValueSync<string>(FileStorageKeys.SpecialTooltipKey, () => null) != GetSpecialTooltipValue(contentInfo);
            // A tooltip that is not offered sets ContentInfo to null, which also clears one
            // offered earlier.
            ContentInfo = isShowable ? contentInfo : null;
        }

        public void SetSpecialTooltipVersionToLocal(SpecialTooltipContentInfo contentInfo)
        {
            // Marks this version as shown today; contentInfo and its Property must not be null,
            // since the value is built from them.
            _fileStorageService.AddOrUpdateObjectSync(FileStorageKeys.SpecialTooltipKey, GetSpecialTooltipValue(contentInfo));
        }

        public void Reset()
        {
            ContentInfo = null;
        }

        private string GetSpecialTooltipValue(SpecialTooltipContentInfo contentInfo)
        {
            // DateTime.Today is local, so the day changes at the machine's local midnight.
            return string.Format(_specialTooltipValueFormat, contentInfo.Property.Version, DateTime.Today);
        }
    }
}
