/*
 * A minimal result contract: an integer error code plus a readable error message.
 */
namespace Formula.Services.Platform.Data
{
    public interface IResult
    {
        string ErrorMessage { get; }

        int Error { get; }
    }
}
