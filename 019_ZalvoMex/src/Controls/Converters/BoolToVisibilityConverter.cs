/*
 * A ReactiveUI binding converter between bool and Visibility in both directions. True becomes
 * Visible and false becomes the hide value chosen at construction; converting back, only Visible
 * gives true.
 */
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
        private readonly Visibility _hideVisibility;

        /// <summary>
        /// With no argument, false becomes Collapsed.
        /// </summary>
        public BoolToVisibilityConverter() : this(Visibility.Collapsed)
        {
        }

        /// <param name="hideVisibility">What false becomes: Collapsed or Hidden.</param>
        public BoolToVisibilityConverter(Visibility hideVisibility)
        {
            _hideVisibility = hideVisibility;
        }

        /// <summary>
        /// Affinity 10 claims the bool and Visibility pair in either direction; 0 declines every
        /// other pair.
        /// </summary>
        public int GetAffinityForObjects(Type fromType, Type toType)
            => (fromType == typeof(bool) && toType == typeof(Visibility)) || (fromType == typeof(Visibility) && toType == typeof(bool)) ? 10 : 0;

        public bool TryConvert(object from, Type toType, object conversionHint, out object result)
        {
            if (toType == typeof(Visibility) && from is bool b)
            {
                result = b ? Visibility.Visible : _hideVisibility;
                return true;
            }

            // Hidden and Collapsed both give false, whichever hide value was chosen.
            if (toType == typeof(bool) && from is Visibility v)
            {
                result = v == Visibility.Visible;
                return true;
            }

            // Any other type pair or value, null included, fails and leaves a null result.
            result = null;
            return false;
        }
    }
}
