/*
 * A two-valued enumeration of popup close types: Single or Multiple.
 */
namespace ZalvoMex.Core.Enums
{
    public enum ClosePopupType
    {
        Single,
        Multiple
    }
}
