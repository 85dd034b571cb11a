namespace ZalvoMex.Models
{
    /// <summary>
    /// Error message of sign-in validation.
    /// </summary>
    public class SignInValidationResult
    {
        private readonly string _errorMessage;
    }
}
