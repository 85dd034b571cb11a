/*
 * Observable model for a launcher image: its path, size and alignment.
 */
using System.Windows;
using ReactiveUI;

namespace ZalvoMex.Models
{
    public class PackImageLauncher : ReactiveObject
    {
        private double _width;
        private double _height;
        private string _imagePath;
        private VerticalAlignment _verticalAlignment;
        private HorizontalAlignment _horizontalAlignment;
    }
}
