/*
 * Marks an item that can report and set whether it is being dragged.
 */
namespace ZalvoMex.Models
{
    public interface IDraggableItem
    {
        bool IsDragging { get; set; }
    }
}
