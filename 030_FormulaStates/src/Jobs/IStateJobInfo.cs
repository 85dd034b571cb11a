/*
 * Read-only job identity and state: id, game id, processor type, and current and changing status.
 */
using System;
using Formula.States.Data;

namespace Formula.States.Jobs
{
    public interface IStateJobInfo
    {
        string JobId { get; }
        JobStatus CurrentStatus { get; }
        JobStatus ChangingStatus { get; }
        string GameId { get; }
        Type ProcessorType { get; }
    }
}
