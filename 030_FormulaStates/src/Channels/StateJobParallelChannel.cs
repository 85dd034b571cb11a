/*
 * Channel built with count int.MaxValue, versus 1 in the sequence channel, starting Working.
 */
using Formula.States.Data;

namespace Formula.States.Channels
{
    public class StateJobParallelChannel : StateJobChannel
    {
        public StateJobParallelChannel()
            : base(int.MaxValue, Data.ChannelStatus.Working)
        { }
    }
}
