/*
 * Names the two state job channel kinds.
 */
using System.Threading.Tasks;

namespace Formula.States.Channels
{
    public enum StateJobChannelType
    {
        /// <summary>
        /// Value zero, so this is the enum's default.
        /// </summary>
        Sequence,
        Parallel
    }
}
