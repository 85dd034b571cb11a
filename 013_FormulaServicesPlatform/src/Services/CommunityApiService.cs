/*
 * Wraps two remote calls behind the shared ApiGate: recent display goods for a shop, and recent
 * articles for a community. Each public method checks its key inputs first, builds the request
 * through a configuration callback, then filters the reply in memory. Neither public method
 * throws: missing input, a null reply or any exception gives an empty sequence, and exceptions are
 * logged with a tag naming the method. Article replies are flattened by GetRecentBoardArticles
 * into one list with notice articles first.
 */
using Formula.Services.Core;
using Formula.Services.Core.Extensions;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Data.Articles;
using Formula.Services.Platform.Services;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;

namespace Formula.Services.Platform.Services
{
    public class CommunityApiService : ICommunityApiService
    {
        private const string LatestArticlesUri = "/welvelio_community/v1.0/{service_alias}/board/all/articles/filter";

        private const string RecentDisplayGoodsUri = "/unified_store/v1.0/display_goods/recent";

        private readonly ApiGate _apiGate;

        private readonly ILogHandler _logHandler;

        /// <summary>
        /// An article stays in the result only while its EndDateTime plus this one day is later
        /// than the current time.
        /// </summary>
        private readonly TimeSpan _articleValidityPeriod = TimeSpan.FromDays(1);

        public CommunityApiService(ApiGate apiGate, ILogHandler logHandler)
        {
            _apiGate = apiGate ?? throw new ArgumentNullException(nameof(apiGate));
            _logHandler = logHandler ?? throw new ArgumentNullException(nameof(logHandler));
        }

        /// <summary>
        /// A blank shop code, a null reply and a failed call all give an empty sequence, so callers
        /// cannot tell failure from no goods.
        /// </summary>
        public async Task<IEnumerable<GoodsInfo>> GetRecentDisplayGoodsAsync(string shopCode)
        {
            if (string.IsNullOrEmpty(shopCode))
            {
                return Enumerable.Empty<GoodsInfo>();
            }

            try
            {
                var goodsList = await _apiGate.GetAsync<List<GoodsInfo>>(
                    RecentDisplayGoodsUri,
                    null,
                    request =>
                    {
                        request.AddQueryParameter("shop_code", shopCode);
                        request.AddQueryParameter("channel_type", "DALSANEX");
                    }).ConfigureAwait(false);
                // Keeps goods whose window strictly contains the current time, newest start first,
                // at most 10; DateTime.Now is read again for each comparison.
                return goodsList?.Where(x => (x.EffectiveFrom < DateTime.Now) == true
                                        && (x.EffectiveTo > DateTime.Now) == true)
                                 .OrderByDescending(goods => goods.EffectiveFrom)
                                 .Take(10).ToList()
                       ?? Enumerable.Empty<GoodsInfo>();
            }
            catch (Exception ex)
            {
                _logHandler.WriteException(ex, "[CommunityApiService][GetRecentDisplayGoodsAsync]");
                return Enumerable.Empty<GoodsInfo>();
            }
        }

        /// <summary>
        /// Returns empty unless both the community alias and the language code are given;
        /// boardMetaTags and type are sent as they are.
        /// </summary>
        public async Task<IEnumerable<BoardArticle>> GetRecentArticleInfoAsync(string communityAlias, string boardMetaTags, string type, string languageCode)
        {
            if (string.IsNullOrEmpty(communityAlias) || string.IsNullOrEmpty(languageCode))
            {
                return Enumerable.Empty<BoardArticle>();
            }

            try
            {
                // The alias is put into the path without encoding, so "abc" gives
                // "/welvelio_community/v1.0/abc/board/all/articles/filter".
                var uri = LatestArticlesUri.Replace("{service_alias}", communityAlias);
                var board = await _apiGate.GetAsync<ArticlesInfo>(
                    uri,
                    null,
                    request =>
                    {
                        // The language goes in the Accept-Language header, not in the query
                        // string.
                        request.AddHeader("Accept-Language", languageCode);
                        request.AddQueryParameter("boardMetaTags", boardMetaTags);
                        request.AddQueryParameter("type", type);
                    }).ConfigureAwait(false);

                return GetRecentBoardArticles(board);
            }
            catch (Exception ex)
            {
                _logHandler.WriteException(ex, "[CommunityApiService][GetRecentArticleInfoAsync]");
                return Enumerable.Empty<BoardArticle>();
            }
        }

        /// <summary>
        /// Flattens notices and regular articles into one lazy sequence; its filter runs, and reads
        /// the clock, only when the caller enumerates it.
        /// </summary>
        private IEnumerable<BoardArticle> GetRecentBoardArticles(ArticlesInfo articlesInfo)
        {
            // Each notice group takes its times and id from the first entry of its NoticeArticles
            // only; a null articlesInfo or list gives an empty sequence.
            var topNoticeArticles = articlesInfo?.TopNoticeArticles?.Select(topNoticeArticle => new BoardArticle()
            {
                PostDateTime = topNoticeArticle.NoticeArticles?.FirstOrDefault()?.ContentTopNotice?.TimeInfo?.PostDateTime,
                UpdateDateTime = topNoticeArticle.NoticeArticles?.FirstOrDefault()?.ContentTopNotice?.TimeInfo?.UpdateDateTime,
                BoardAlias = topNoticeArticle.BoardInfo?.RootBoard?.BoardAlias,
                ArticleId = topNoticeArticle.NoticeArticles?.FirstOrDefault()?.ContentTopNotice?.ArticleId,
                IsNoticeArticle = true
            }) ?? Enumerable.Empty<BoardArticle>();

            // Regular articles read the board alias through RootBoard.BoardInfo, a different path
            // from the one notices use.
            var articles = articlesInfo?.Articles?.Select(article => new BoardArticle()
            {
                PostDateTime = article.TimeInfo?.PostDateTime,
                UpdateDateTime = article.TimeInfo?.UpdateDateTime,
                BoardAlias = article.RootBoard?.BoardInfo?.BoardAlias,
                ArticleId = article.Id,
                IsNoticeArticle = false
            }) ?? Enumerable.Empty<BoardArticle>();

            // Notices come before regular articles, and any entry with no board alias or article
            // id is dropped.
            return topNoticeArticles.Concat(articles).Where(article =>
                                        string.IsNullOrEmpty(article.BoardAlias) == false
                                        && string.IsNullOrEmpty(article.ArticleId) == false
                                        && (article.EndDateTime + _articleValidityPeriod) > DateTime.Now);
        }
    }
}
