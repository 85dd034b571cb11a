/*
 * Holds the signed query parameters returned by GetSignedUrlAsync.
 */
namespace Formula.Services.Platform.Services
{
    public class SignedUrlResponse
    {
        public string SignedQueryParams
        {
            get;set;
        }
    }
}
