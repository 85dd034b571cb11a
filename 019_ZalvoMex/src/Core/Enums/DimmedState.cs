/*
 * Whether dimming is applied: None or Dimmed.
 */
namespace ZalvoMex.Core.Enums
{
    public enum DimmedState
    {
        None, 
        Dimmed
    }
}
