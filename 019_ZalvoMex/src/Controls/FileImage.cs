using System;
using System.IO;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace ZalvoMex.Controls
{
    /// <summary>
    /// An image whose source is given as the path of an image file, as the top bar banner view binds
    /// its downloaded banner. A path with no file shows nothing.
    /// </summary>
    public class FileImage : Image
    {
        private string _source;

        public new string Source
        {
            get => _source;
            set
            {
                _source = value;
                base.Source = File.Exists(value) ? new BitmapImage(new Uri(value)) : null;
            }
        }
    }
}
