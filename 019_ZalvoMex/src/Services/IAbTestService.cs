/*
 * Answers asynchronously for a given CompassUserFeatureId whether the tester flag holds.
 */
using Formula.Services.Platform.Data;
using System.Threading.Tasks;

namespace ZalvoMex.Services
{
    public interface IAbTestService
    {
        Task<bool> IsTesterAsync(CompassUserFeatureId compassUserFeatureId);
    }
}
