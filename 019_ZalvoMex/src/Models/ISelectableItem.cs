/*
 * Marks an item whose selectability and selection state can be read and set.
 */
namespace ZalvoMex.Models
{
    public interface ISelectableItem
    {
        bool IsSelectable { get; set; }
        bool IsSelectionEnable { get; set; }
    }
}
