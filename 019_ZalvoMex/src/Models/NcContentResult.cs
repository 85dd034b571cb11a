/*
 * Pairs fetched content with a result code.
 */
namespace ZalvoMex.Models
{
    public class NcContentResult<T> where T : class
    {
        private readonly T _content;
        private readonly NcContentResultCode _resultCode;
    }
}
