/*
 * One link in a validator chain: it validates and takes its successor.
 */
using System.Threading.Tasks;

namespace ZalvoMex.PolicyValidator
{
    public interface IPolicyValidator
    {
        Task<DeficientPolicy> ValidateAsync();

        void SetNextValidator(IPolicyValidator nextValidator);
    }
}
