/*
 * Control actions numbered from 1: Normalize is 1 and ActivatePopup is 2.
 */
namespace Formula.Agents.PririTro.Models
{
    public enum PurpleControlType
    {
        Normalize = 1,
        ActivatePopup
    }
}
