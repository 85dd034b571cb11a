using System.Collections.Generic;
using System.Threading.Tasks;

using Formula.Services.Platform.Data.Contents;

namespace Formula.Services.Platform.Services
{
	/// <summary>
	/// Conti content lookup; T is the content payload, deserialized as a reference type.
	/// </summary>
	public interface IContiApiService
	{
		/// <summary>
		/// 단일 컨텐츠 조회
		/// </summary>
		/// <typeparam name="T">Conti 컨텐츠 종류</typeparam>
		/// <param name="alias">Conti 컨텐츠 alias</param>
		/// <param name="languageCode">언어 코드</param>
		/// <returns>조회된 컨텐츠 결과</returns>
		Task<ContiContents<T>> GetContentsAsync<T>(string alias, string languageCode)
			where T : class;

		/// <summary>
		/// 그룹 컨텐츠 조회
		/// </summary>
		/// <typeparam name="T">Conti 컨텐츠 종류</typeparam>
		/// <param name="alias">Conti 그룹 alias</param>
		/// <returns>조회된 컨텐츠 결과 목록</returns>
		Task<IEnumerable<ContiContents<T>>> GetGroupContentsAsync<T>(string alias)
			where T : class;
	}
}
