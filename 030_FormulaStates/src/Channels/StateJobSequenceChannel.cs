/*
 * Channel built with MaxCount of 1, versus int.MaxValue for the parallel channel, starting
 * Working.
 */
using Formula.States.Data;

namespace Formula.States.Channels
{
    public class StateJobSequenceChannel : StateJobChannel
    {
        private const int MaxCount = 1;

        public StateJobSequenceChannel()
            : base(MaxCount, Data.ChannelStatus.Working)
        { }
    }
}
