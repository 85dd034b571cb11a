/*
 * Reads the expiry of a JWT without checking its signature. It decodes the payload segment from
 * Base64url and returns the exp claim as a UTC DateTime.
 */
namespace Formula.Services.Platform.Helpers
{
    #region Using Directives

    using System;
    using System.Text;
    using System.Text.Json;
    
    #endregion
    
    /// <summary>
    /// https://stackoverflow.com/questions/34695854/how-to-decode-jwt-token
    /// </summary>
    public static class JsonWebTokenHelper
    {
        #region Public Methods

        public static DateTime GetExpiration(string token)
        {
            var parts = token.Split('.');
            if (parts.Length < 2)
            {
                throw new FormatException("올바른 JWT 형식이 아닙니다.");
            }

            var payload = parts[1];

            // Base64url uses '-' and '_' and drops padding, so this turns the payload back into
            // standard Base64. For example, a 22-character payload gives 22 % 4 = 2 and gains
            // "==". A remainder of 1 gets no padding, and FromBase64String then throws
            // FormatException.
            payload = payload.Replace('-', '+').Replace('_', '/');
            var padding = payload.Length % 4;
            switch (padding)
            {
                case 2: payload += "=="; break;
                case 3: payload += "="; break;
            }
            
            var jsonBytes = Convert.FromBase64String(payload);
            using (var jsonDocument = JsonDocument.Parse(Encoding.UTF8.GetString(jsonBytes)))
            {
                // GetProperty throws KeyNotFoundException when exp is absent, and GetInt64 fails
                // when the value is not an integer.
                var exp = jsonDocument
                    .RootElement
                    .GetProperty("exp");
                var expirationUnixTimeSeconds = DateTimeOffset.FromUnixTimeSeconds(exp.GetInt64());
                
                return expirationUnixTimeSeconds.UtcDateTime;
            }
        }
    
        #endregion
    }
}
