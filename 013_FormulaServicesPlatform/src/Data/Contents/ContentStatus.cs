/*
 * Two content states; Activation is zero and so the default.
 */
namespace Formula.Services.Platform.Data.Contents
{
    public enum ContentStatus
    {
        Activation,
        Queue
    }
}
