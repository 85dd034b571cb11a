using Formula.Services.Platform.Data;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Formula.Services.Platform.Services
{
    /// <summary>
    /// Community and store content queries; results are enumerables that may be empty.
    /// </summary>
    public interface ICommunityApiService
    {
        /// <summary>
        /// 알림보드 활성화 게시글 정보 조회 요청
        /// </summary>
        /// <param name="communityAlias">알림보드 게시글 정보 조회 하고자 하는 커뮤니티 구분자</param>
        /// <param name="boardMetaTags">게시판 고유 구분자</param>
        /// <param name="type">글 타입(notice : 공지글)</param>
        /// <param name="languageCode">언어 구분자</param>
        ///<returns>
        ///  알림보드 활성화 게시글 정보 Response
        ///</returns>
        Task<IEnumerable<BoardArticle>> GetRecentArticleInfoAsync(string communityAlias, string boardMetaTags, string type, string languageCode);

        /// <summary>
        /// 최근판매상품 정보 조회 요청
        /// </summary>
        /// <param name="shopCode">스토어 코드 구분자</param>
        /// <returns>
        ///  최근판매상품 정보 Response
        ///</returns>
        Task<IEnumerable<GoodsInfo>> GetRecentDisplayGoodsAsync(string shopCode);
    }
}
