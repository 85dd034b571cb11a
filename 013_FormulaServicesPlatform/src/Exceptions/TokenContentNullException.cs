namespace Formula.Services.Platform.Exceptions
{
    using System;

    /// <summary>
    /// A gate answered a token request with no token.
    /// </summary>
    public class TokenContentNullException : Exception
    {
    }
}
