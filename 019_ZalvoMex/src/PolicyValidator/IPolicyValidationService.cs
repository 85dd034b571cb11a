/*
 * Finds the deficient policy, if any, between a user and one game.
 */
using System.Threading.Tasks;
using ZalvoMex.Models;

namespace ZalvoMex.PolicyValidator
{
    public interface IPolicyValidationService
    {
        Task<DeficientPolicy> GetDeficientPolicyAsync(UserInfo userInfo, string gameId);
    }
}
