/*
 * Builds purpleworks v2.0 paths from a GameInfo's game code, service app id and channel name. It
 * asks ApiGate for either the channel's signed-URL status or a branch's signed URL. Neither method
 * is async, so the ArgumentNullException for a null GameInfo is thrown directly to the caller
 * rather than through the returned task. The same holds for a null nested member such as
 * GameGroupInfo or UpdateInfo.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Formula.Data.Game;
using Formula.Data.Models;
using RestSharp;

namespace Formula.Services.Platform.Services
{
    /// <summary>
    /// Purple Works API 서비스 (대표적으로 업데이트 서버 CDN 정보를 이곳에서 조회)
    /// </summary>
    public class PurpleWorksApiService : IPurpleWorksApiService
    {
        private readonly ApiGate _apiGate;

        /// <summary>
        /// Purple Works API 서비스
        /// </summary>
        /// <param name="apiGate">API-Gate 서비스</param>
        public PurpleWorksApiService(ApiGate apiGate)
        {
            _apiGate = apiGate ?? throw new ArgumentNullException(nameof(apiGate));
        }

        /// <summary>
        /// Signed Url 서비스 상테 조회
        /// </summary>
        /// <param name="gameInfo">게임정보</param>
        public Task<SignedUrlStatusResponse> GetSignedUrlStatusAsync(GameInfo gameInfo)
        {
            if (gameInfo == null)
            {
                throw new ArgumentNullException(nameof(gameInfo));
            }

            // Segments are appended as-is with no escaping. For example, game code X, app A and
            // channel C give /purpleworks/v2.0/games/X/service-apps/A/channels/C/status.
            var gameCode = gameInfo.GameGroupInfo.GroupId.GameCode;
            var serviceAppId = gameInfo.ServiceAppId;
            var channelName = gameInfo.ChannelName;

            var stringBuilder = new StringBuilder();
            stringBuilder.Append("/purpleworks/v2.0/games/");
            stringBuilder.Append(gameCode);
            stringBuilder.Append("/service-apps/");
            stringBuilder.Append(serviceAppId);
            stringBuilder.Append("/channels/");
            stringBuilder.Append(channelName);
            stringBuilder.Append("/status");

            // The ApiGate task is returned without awaiting, so its result or failure reaches the
            // caller's own await.
            return _apiGate.GetAsync<SignedUrlStatusResponse>(stringBuilder.ToString());
        }

        /// <summary>
        /// Signed Url 조회
        /// </summary>
        /// <param name="gameInfo">게임정보</param>
        public Task<SignedUrlResponse> GetSignedUrlAsync(GameInfo gameInfo)
        {
            if (gameInfo == null)
            {
                throw new ArgumentNullException(nameof(gameInfo));
            }

            var gameCode = gameInfo.GameGroupInfo.GroupId.GameCode;
            var serviceAppId = gameInfo.ServiceAppId;
            var channelName = gameInfo.ChannelName;
            // The branch id comes from the update-server game id. It adds a
            // /branches/{id}/signed-url segment after the same channel path used by the status
            // query.
            var branchId = gameInfo.UpdateInfo.UpdateServerGameId;

            var stringBuilder = new StringBuilder();
            stringBuilder.Append("/purpleworks/v2.0/games/");
            stringBuilder.Append(gameCode);
            stringBuilder.Append("/service-apps/");
            stringBuilder.Append(serviceAppId);
            stringBuilder.Append("/channels/");
            stringBuilder.Append(channelName);
            stringBuilder.Append("/branches/");
            stringBuilder.Append(branchId);
            stringBuilder.Append("/signed-url");

            return _apiGate.GetAsync<SignedUrlResponse>(stringBuilder.ToString());
        }
    }
}
