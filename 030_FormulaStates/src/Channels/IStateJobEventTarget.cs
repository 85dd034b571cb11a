/*
 * Declares a target that accepts published job events and completion requests and reports whether
 * it is a sequence.
 */
using System.Threading.Tasks;
using Formula.States.Data;

namespace Formula.States.Channels
{
    internal interface IStateJobEventTarget
    {
        bool IsSequence { get; }

        Task PublishAsync<TEvent>(TEvent stateEvent) where TEvent : StateJobEventBase;

        Task RequestCompleteAsync(StateJobCompletion completion);
    }
}
