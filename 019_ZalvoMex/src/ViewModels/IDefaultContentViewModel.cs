/*
 * Exposes the menu id that selects the default content shown.
 */
namespace ZalvoMex.ViewModels
{
    public interface IDefaultContentViewModel
    {
        string MenuId { get; set; }
    }
}
