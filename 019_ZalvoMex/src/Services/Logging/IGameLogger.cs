using System;
using Formula.Infrastructure.LogD.Enums;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Models;
using ZalvoMex.Models;
using ZalvoMex.Services.GameJobs;

namespace ZalvoMex.Services.Logging
{
    /// <summary>
    /// The <see cref="IGameLogger"/> interface.
    /// </summary>
    public interface IGameLogger
    {
        /// <summary>
        /// Sets the logger name for the specified name.
        /// </summary>
        /// <param name="name">The name.</param>
        void SetLoggerName(string name);

        /// <summary>
        /// Logs the track exception for the specified exception.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="props">The additional properties of log.</param>
        void LogTrackException(Exception exception, StringProps props = null);

        /// <summary>
        /// Logs the track page for the specified page name.
        /// </summary>
        /// <param name="pageName">The name of the page.</param>
        void LogTrackPage(string pageName, StringProps props = null);

        /// <summary>
        /// Writes the log for the specified exception.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="message">The message.</param>
        void WriteLog(Exception exception, string message);

        /// <summary>
        /// Writes the log for the specified exception.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="message">The message.</param>
        /// <param name="gameId">The identifier of the game.</param>
        void WriteLog(Exception exception, string message, string gameId);

        /// <summary>
        /// Writes the log for the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        void WriteLog(string message);

        /// <summary>
        /// Writes the log for the specified entity button type.
        /// </summary>
        /// <param name="entityButtonType">Type of the entity button.</param>
        /// <param name="gameId">The identifier of the game.</param>
        void WriteLog(EntityButtonType entityButtonType, string gameId);

        /// <summary>
        /// Writes all log for the specified key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="props">The additional properties of log.</param>
        /// <param name="tracker">The tracker.</param>
        void WriteAllLog(string key, StringProps props = null, string tracker = null);

        /// <summary>
        /// Writes all log for the specified exception.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="message">The message.</param>
        /// <param name="props">The additional properties of log.</param>
        void WriteAllLog(Exception exception, string message, StringProps props = null);

        /// <summary>
        /// Writes all log for the specified exception.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="message">The message.</param>
        /// <param name="gameId">The identifier of the game.</param>
        /// <param name="props">The additional properties of log.</param>
        void WriteAllLog(Exception exception, string message, string gameId, StringProps props = null);

        /// <summary>
        /// Logs the run game started.
        /// </summary>
        /// <param name="gameId">The game identifier.</param>
        /// <param name="userInfo">The user information.</param>
        void LogRunGameStarted(string gameId, UserInfo userInfo);

        /// <summary>
        /// Logs the custom map.
        /// </summary>
        /// <param name="category">The map category.</param>
        /// <param name="mapCustomName">The map custom name.</param>
        /// <param name="customParams">The custom parameters.</param>
        /// <param name="appGroupCode">The application group code.</param>
        /// <param name="usersProps">The users properties.</param>
        /// <param name="numProps">The number properties.</param>
        void LogCustomMap(MapCategory category, MapCustomName mapCustomName, MapCustomParams customParams,
            string appGroupCode, StringProps usersProps = null, NumberProps numProps = null);

        /// <summary>
        /// 앱스플라이어 설치 log<br />
        /// AppsFlyerSDK.AppsFlyerLib.TrackEvent("purple_game_installation")<br />
        /// MapCategory = label: Install<br />
        /// MapCustomName:<br />
        /// login_info = GameId + GlobalVersion<br />
        /// install_path = InstallPath<br />
        /// download_name = bFullDownload ? "Full Download" : "Selective Download"<br />
        /// </summary>
        /// <param name="gameId">The game identifier.</param>
        /// <param name="globalVersion">The global version.</param>
        /// <param name="installedFullSize">Size of the installed full.</param>
        /// <param name="installPath">The install path.</param>
        void WriteInstallToAppsFlyerLog(string gameId, int globalVersion, long installedFullSize, string installPath);

        /// <summary>
        /// Writes the log for the specified key, string props, game identifier, map category, map custom name, and
        /// application group code.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="stringProps">The string properties.</param>
        /// <param name="gameId">The game identifier.</param>
        /// <param name="mapCategory">The map category.</param>
        /// <param name="mapCustomName">Name of the map custom.</param>
        /// <param name="appGroupCode">The application group code.</param>
        void WriteLog(string key, StringProps stringProps, string gameId, MapCategory mapCategory,
            MapCustomName mapCustomName, string appGroupCode);

        /// <summary>
        /// Writes all log for the specified key, string props, game identifier, map category, map custom name, and
        /// application group code.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="stringProps">The string properties.</param>
        /// <param name="gameId">The game identifier.</param>
        /// <param name="mapCategory">The map category.</param>
        /// <param name="mapCustomName">Name of the map custom.</param>
        /// <param name="appGroupCode">The application group code.</param>
        void WriteAllLog(string key, StringProps stringProps, string gameId, MapCategory mapCategory,
            MapCustomName mapCustomName, string appGroupCode);

        #region Update

        /// <summary>
        /// 업데이트 시작 로그를 게임 파일 다운로드 로그 서버로 보낸다.<br/>
        /// 로그 형식:  UpdateStart{pl}{gameId} - ngpid - devicecode - applicationCode - gameLanguageCode -
        /// clientVersion - osVersion - filterArea2 - locationCountryCode - region - deviceModel - mcv - updateMethodType <br/>
        /// updateStart{pl}{gameId} - mcv - progress - fileCount - size - installPath - downloadedFileCount - downloadedSize -
        /// deltaSeconds - timeToFinish - downloadSpeed <br />
        /// </summary>
        /// <param name="progress">The progress.</param>
        void WriteUpdateStarted(GameJobProgress progress);

        /// <summary>
        /// 게임 파일 다운로드 중 에러 발생 log<br />
        /// LogWriter.WriteError(exceptionTypeCode: GameDownloadError, gameId: GameId) - for GDW Errors<br />
        /// LogWriter.WriteError(exceptionTypeCode: GclientDownloadError, gameId: GameId) - for GClient Business Errors<br />
        /// LogWriter.WriteError(exceptionTypeCode: GclientDownloadError, gameId: GameId) - for GClient Exceptions<br />
        /// </summary>
        /// <param name="result">The result.</param>
        void WriteUpdateErrorOccured(GameJobResult result);

        /// <summary>
        /// 게임 파일 다운로드 완료 log 서버 전송<br />
        /// 로그 형식:  UpdateComplete{pl}{gameId} - ngpid - devicecode - applicationCode - gameLanguageCode - clientVersion -
        /// osVersion - filterArea2 - locationCountryCode - region - deviceModel - mcv - updateMethodType <br />
        /// updateComplete{pl}{gameId} - mcv -fileCount[BadFileCount] - size - installPath - downloadedFileCount -
        /// downloadedSize -deltaSeconds -timeToFinish -downloadSpeed <br />
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="peakDownloadDeltaBytes">The peak download delta bytes.</param>
        void WriteUpdateCompleted(GameJobResult result, double peakDownloadDeltaBytes);

        /// <summary>
        /// 게임 파일 다운로드 취소 log 서버 전송<br />
        /// 로그 형식:  UpdateCancel{pl}{gameId} - ngpid - devicecode - applicationCode - gameLanguageCode - clientVersion -
        /// osVersion - filterArea2 - locationCountryCode - region - deviceModel <br />
        /// UpdateCancel{pl}{gameId} - mcv - downloadedFileCount - downloadedSize - deltaSeconds - timeToFinish -
        /// downloadSpeed <br />
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="peakDownloadDeltaBytes">The peak download delta bytes.</param>
        void WriteUpdateCanceled(GameJobResult result, double peakDownloadDeltaBytes);
        #endregion Update

        #region Check

        /// <summary>
        /// 게임파일 검증 시작 로그를 게임 파일 다운로드 로그 서버로 보낸다.<br/>
        /// 로그 형식:  CheckStart{pl}{gameId} - ngpid - devicecode - applicationCode - gameLanguageCode -
        /// clientVersion - osVersion - filterArea2 - locationCountryCode - platform - deviceModel - mcv - updateMethodType <br/>
        /// CheckStart{pl}{gameId} - mcv - progress - fileCount - size - installPath - validatedFileCount - validatedSize -
        /// deltaSeconds - timeToFinish - validationSpeed <br />
        /// </summary>
        /// <param name="progress">The progress.</param>
        void WriteCheckFileStarted(GameJobProgress progress);

        /// <summary>
        /// 게임파일 검증 중 에러 발생 log<br />
        /// LogWriter.WriteError(exceptionTypeCode: GameFileValidateError, gameId: GameId) - for GDW Errors<br />
        /// LogWriter.WriteError(exceptionTypeCode: GClientFileValidateError, gameId: GameId) - for GClient Business Errors<br />
        /// LogWriter.WriteError(exceptionTypeCode: GClientFileValidateError, gameId: GameId) - for GClient Exceptions<br />
        /// </summary>
        /// <param name="result">The result.</param>
        void WriteCheckFileErrorOccured(GameJobResult result);

        /// <summary>
        /// 게임파일 검증 완료 로그<br />
        /// 로그 형식:  CheckComplete{pl}{gameId} - ngpid - devicecode - applicationCode - gameLanguageCode - clientVersion -
        /// osVersion - filterArea2 - locationCountryCode - platform - deviceModel - mcv - updateMethodType <br />
        /// CheckComplete{pl}{gameId} - mcv -progress - fileCount - size - installPath - validatedFileCount - validatedSize -
        /// deltaSeconds - timeToFinish - validationSpeed <br />
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="peakDownloadDeltaBytes">The peak download delta bytes.</param>
        void WriteCheckFileCompleted(GameJobResult result, double peakDownloadDeltaBytes);

        /// <summary>
        /// 게임파일 검증 취소 로그<br />
        /// 로그 형식:  CheckCancel {pl} {gameId} - ngpid - devicecode - applicationCode - gameLanguageCode - clientVersion -
        /// osVersion - filterArea2 - locationCountryCode - region - deviceModel<br />
        /// CheckCancel{pl}{gameId} - mcv - validatedFileCount - validatedSize - deltaSeconds - timeToFinish -
        /// validationSpeed <br />
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="peakDownloadDeltaBytes">The peak download delta bytes.</param>
        void WriteCheckFileCanceled(GameJobResult result, double peakDownloadDeltaBytes);
        #endregion Check
    }
}
