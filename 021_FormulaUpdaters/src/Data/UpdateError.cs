/*
 * Holds a numeric code and a message for an update failure. Setting Message through its property
 * also rebuilds ErrorDetailMessage from the new text, so the two stay in step.
 */
using Formula.Updaters.Events;

namespace Formula.Updaters.Data
{
    public class UpdateError
    {
        private string _message;
        
        /// <summary>
        /// Leaves Message and ErrorDetailMessage null until Message is first set.
        /// </summary>
        public UpdateError()
        {
        }
        
        public UpdateError(int code, string message)
        {
            Code = code;
            // Goes through the property setter, so ErrorDetailMessage is built here as well.
            Message = message;
        }

        public int Code { get; set; }

        public string Message
        {
            get => _message;
            set
            {
                _message = value;
                ErrorDetailMessage = new ErrorDetailMessage(_message);
            }
        }

        public ErrorDetailMessage ErrorDetailMessage { get; private set; }

        public override string ToString()
        {
            return $"Code : {Code} \nMessage : {Message}";
        }

    }
}
