using System;
using System.Collections.Generic;
using ZalvoMex.Services.GameJobs;

namespace ZalvoMex.Services.UpdateCenter
{
    /// <summary>
    /// 업데이트 센터 컨텍스트 제공자
    /// </summary>
    public interface IUpdateCenterContextSupplier
    {
        /// <summary>
        /// 업데이트 컨텍스트 리스트
        /// </summary>
        IList<IUpdateCenterContext> UpdateContextList { get; }

        /// <summary>
        /// 업데이트 컨텍스트 컬렉션 변화 이벤트
        /// </summary>
        event EventHandler<EventArgs> UpdateContextCollectionChanged;

        /// <summary>
        /// 업데이트 컨텍스트 추가
        /// </summary>
        /// <param name="gameJobState">게임 업데이트 작업 상태</param>
        void AddUpdateContext(GameJobState gameJobState);

        /// <summary>
        /// 업데이트 필요한(UpdateRequired) 게임 리스트 리셋
        /// </summary>
        void ResetUpdateRequiredContextList();

        /// <summary>
        /// 업데이트 컨텍스트 삭제
        /// </summary>
        /// <param name="gameIds">게임 식별자</param>
        void DeleteUpdateContext(params string[] gameIds);

        /// <summary>
        /// 업데이트 컨텍스트 얻기
        /// </summary>
        /// <param name="gameId">게임 식별자</param>
        /// <returns>업데이트 컨텍스트</returns>
        IUpdateCenterContext GetUpdateContext(string gameId);

        /// <summary>
        /// 컨텍스트 초기화
        /// </summary>
        void Clear();

        /// <summary>
        /// 업데이트 컨텍스트 중에 제목에만 검색조건에 검색되는 항목들 표시
        /// </summary>
        /// <param name="gameIds">업데이트 컨텍스트들의 게임ID 리스트</param>
        void Sort(IList<string> gameIds);
    }
}
