namespace ZalvoMex.Models
{
    /// <summary>
    /// Error message of sign-in validation.
    /// </summary>
    public class SignInValidationResult
    {
        private readonly string _errorMessage;

        /// <summary>
        /// Valid unless an error message is given.
        /// </summary>
        public SignInValidationResult(string errorMessage = null)
        {
            _errorMessage = errorMessage;
        }

        public bool IsValid => _errorMessage == null;

        public string ErrorMessage => _errorMessage;
    }
}
