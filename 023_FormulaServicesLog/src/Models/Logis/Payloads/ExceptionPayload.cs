/*
 * Builds exception log payloads. Exception checks that the requested key is tagged with the
 * Exception category through LogisKeyMetaAttribute, and otherwise falls back to the generic
 * LogisLogKeys.Exception key. CreateExceptionPayloadWithAllProps then copies every property of the
 * ExceptionParams onto the payload. Unlike the other payload builders, no field is dropped because
 * of the key; only the key itself can change.
 */
using Formula.Core.Extensions;
using Formula.Services.Log.Models.Logis.Params;
using Newtonsoft.Json;
using System;

namespace Formula.Services.Log.Models.Logis.Payloads
{
    public class ExceptionPayload : PayloadBase<ExceptionParams>
    {

        #region Properties

        public string Assembly { get; private set; }

        public string Method { get; private set; }

        /// <summary>
        /// ErrorCode and UpdateErrorCode carry no JsonIgnore here, unlike their counterparts on
        /// ExceptionParams.
        /// </summary>
        public int ErrorCode { get; private set; }

        public int UpdateErrorCode { get; private set; }

        public string UpdateErrorMessage { get; private set; }

        public string ErrorMessage { get; private set; }

        public string Type { get; private set; }

        public string OuterMessage { get; private set; }

        public string InnerExceptionMessage { get; private set; }

        public string InnerExceptionType { get; private set; }

        public string HandlerType { get; private set; }

        public string UpdaterType { get; private set; }

        public string ErrorStatus { get; private set; }

        public string GameId { get; private set; }

        public bool HasUpdateError { get; private set; }

        public string UpdateServerAddress { get; private set; }

        public string UpdateServerCompanyId { get; private set; }

        public string RequireVersion { get; private set; }

        public string RequireBinaryType { get; private set; }

        public string TrackingId { get; private set; }

        public bool EnableTrackingLog { get; private set; }

        public string InstallerErrorCode { get; private set; }

        public bool IsForce { get; private set; }

        public string ModuleExecuteOption { get; private set; }

        public string CurrentVersion { get; private set; }

        public string TargetVersion { get; private set; }

        public int SelfUpdateType { get; private set; }

        public string DiskDriveBusType { get; private set; }

        public string DiskDriveMediaType { get; private set; }

        public string RequestUri { get; private set; }

        public string ResponseResult { get; private set; }

        public string RequestMethod { get; private set; }

        public int? HttpStatusCode { get; private set; }

        public int? NpErrorCode { get; private set; }

        public string TraceTag { get; private set; }

        public string UsedSession { get; private set; }

        public int? RetryAttempt{ get; private set; }

        public string SessionActionUserId { get; private set; }

        /// <summary>
        /// This setter is public, unlike the private ones above; RequestBody, ResponseHeader,
        /// ResponseBody and ErrorResult are the same, so these five can still be changed after
        /// creation.
        /// </summary>
        public string RequestHeader { get; set; }

        public string RequestBody { get; set; }

        public string ResponseHeader { get; set; }

        public string ResponseBody { get; set; }

        public string ErrorResult { get; set; }

        #endregion

        public ExceptionPayload(LogisLogKeys key) : base(key) { }

        public ExceptionPayload(LogisLogKeys key, ref ExceptionParams param) : base(key, ref param) { }


        #region Publics

        /// <summary>
        /// Exception : ErrorCode에 정의돼심녀 Exceptions 객체에서 관리하는 Exception에서 발생하는 로그
        /// </summary>
        /// <param name="key">key는 error code에 정의되어 있으며, LogisLogKeys를 따른다</param>
        /// <param name="param">param</param>
        public static ExceptionPayload Exception(LogisLogKeys key, ExceptionParams param)
        {
            // If GetAttribute yields null, the ?. makes the category null, which never equals
            // Exception. So an untagged key falls back, just like a key tagged with another
            // category.
            if (key.GetAttribute<LogisKeyMetaAttribute>()?.Category != LogisDefinitionCategory.Exception)
            {
                // Only the key is replaced; the params are still copied in full, so a fallback log
                // keeps all its detail.
                key = LogisLogKeys.Exception;
            }

            // At this point the key is either the caller's Exception-category key or the generic
            // fallback.
            return CreateExceptionPayloadWithAllProps(key, param);
        }

        #endregion

        #region Private

        /// <summary>
        /// The initializer runs after the base constructor has taken param by ref, so it reads
        /// whatever param refers to at that point. All 43 ExceptionParams properties are copied one
        /// to one, so a property added to both classes must also be added here.
        /// </summary>
        private static ExceptionPayload CreateExceptionPayloadWithAllProps(LogisLogKeys key, ExceptionParams param)
            => new ExceptionPayload(key, ref param) { GameId = param.GameId, TrackingId = param.TrackingId, Assembly = param.Assembly, EnableTrackingLog = param.EnableTrackingLog, ErrorCode = param.ErrorCode, ErrorMessage = param.ErrorMessage, ErrorStatus = param.ErrorStatus, Type = param.Type, RequireVersion = param.RequireVersion, RequireBinaryType = param.RequireBinaryType, HasUpdateError = param.HasUpdateError, InnerExceptionMessage = param.InnerExceptionMessage, InnerExceptionType = param.InnerExceptionType, InstallerErrorCode = param.InstallerErrorCode, Method = param.Method, OuterMessage = param.OuterMessage, UpdateErrorCode = param.UpdateErrorCode, UpdateErrorMessage = param.UpdateErrorMessage, UpdateServerAddress = param.UpdateServerAddress, UpdateServerCompanyId = param.UpdateServerCompanyId, UpdaterType = param.UpdaterType, HandlerType = param.HandlerType, IsForce = param.IsForce, ModuleExecuteOption = param.ModuleExecuteOption, CurrentVersion = param.CurrentVersion, TargetVersion = param.TargetVersion, SelfUpdateType = param.SelfUpdateType, DiskDriveMediaType = param.DiskDriveMediaType, DiskDriveBusType = param.DiskDriveBusType, RequestUri = param.RequestUri, ResponseResult = param.ResponseResult, RequestMethod = param.RequestMethod, HttpStatusCode = param.HttpStatusCode, NpErrorCode = param.NpErrorCode, TraceTag = param.TraceTag, UsedSession = param.UsedSession, RetryAttempt = param.RetryAttempt, SessionActionUserId = param.SessionActionUserId, RequestHeader = param.RequestHeader, RequestBody = param.RequestBody, ResponseHeader = param.ResponseHeader, ResponseBody = param.ResponseBody, ErrorResult = param.ErrorResult };

        #endregion

    }
}
