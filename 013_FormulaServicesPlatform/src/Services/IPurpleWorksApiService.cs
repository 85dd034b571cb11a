/*
 * An async contract with two calls per GameInfo: one gets a signed URL's status, the other gets
 * the URL.
 */
using System.Threading.Tasks;

using Formula.Data.Game;

namespace Formula.Services.Platform.Services
{
    public interface IPurpleWorksApiService
    {
        Task<SignedUrlStatusResponse> GetSignedUrlStatusAsync(GameInfo gameInfo);
        Task<SignedUrlResponse> GetSignedUrlAsync(GameInfo gameInfo);
    }
}
