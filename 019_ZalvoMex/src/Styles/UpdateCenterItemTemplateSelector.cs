/*
 * A WPF template selector holding item templates for not enough space, download complete and
 * available download.
 */
using ReactiveUI;
using System.Windows;
using System.Windows.Controls;

namespace ZalvoMex.Styles
{
    public class UpdateCenterItemTemplateSelector : DataTemplateSelector
    {
        private DataTemplate _noEnoughSpaceItemTemplate;
        private DataTemplate _downloadCompleteItemTemplate;
        private DataTemplate _availableDownloadItemTemplate;
    }
}
