/*
 * Assembles one immutable log record. It holds the sequence, the log ID as both a number and a
 * name, a fixed log type, and the four sub-messages, all set once in the constructor.
 */
using Formula.Infrastructure.LogD.Enums;

namespace Formula.Infrastructure.LogD.Models
{
    public class LogDMessage
    {
        public LogDMessage(LogId logId, int sequence, ActorMessage actorMessage, EntityMessage entityMessage, DataMessage dataMessage, TargetMessage targetMessage)
        {
            Sequence = sequence;
            LogId = (int)logId;
            // ToString gives the enum member name, so LogId.ButtonClicked becomes "ButtonClicked";
            // for an undefined numeric value it gives the number as text.
            LogName = logId.ToString();
            // Always 6 for every record built here.
            LogType = 6;
            ActorMessage = actorMessage;
            EntityMessage = entityMessage;
            DataMessage = dataMessage;
            TargetMessage = targetMessage;
        }

        public int Sequence { get; }
        public long LogId { get; }
        public string LogName { get; }
        public int LogType { get; }

        public ActorMessage ActorMessage { get; }
        public EntityMessage EntityMessage { get; }
        public DataMessage DataMessage { get; }
        public TargetMessage TargetMessage { get; }
    }
}
