using MahApps.Metro.Controls.Dialogs;
using ReactiveUI;
using Splat;
using System;
using System.Windows;
using Size = System.Drawing.Size;

namespace ZalvoMex.Controls.Converters
{
    /// <summary>
    /// Visibility로 변환해주는 Converter(Two way 지원)
    /// </summary>
    public partial class BoolToVisibilityConverter : IEnableLogger, IBindingTypeConverter
    {
        /// <summary>
        /// Readonly, so whether false maps to Collapsed or Hidden is fixed per instance.
        /// </summary>
        private readonly Visibility _hideVisibility;
    }
}
