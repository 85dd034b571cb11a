/*
 * Static class declaring tooltip dependency properties (content, style, layer element, target
 * element, closed command) and two Guid-keyed dictionaries, one of UIElement and one of
 * DependencyObject.
 */
using System.Collections.Concurrent;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;

namespace ZalvoMex.AttachedProperties
{
    public static class SpecialTooltipController
    {
        /// <summary>
        /// ConcurrentDictionary lets both maps be read and written from several threads without an
        /// added lock.
        /// </summary>
        private static readonly ConcurrentDictionary<System.Guid, UIElement> _adornerManager;
        private static readonly ConcurrentDictionary<System.Guid, DependencyObject> _attachedObjectManager;
        public static readonly DependencyProperty ContentInfoProperty;
        public static readonly DependencyProperty TooltipStyleProperty;
        public static readonly DependencyProperty LayerElementProperty;
        public static readonly DependencyProperty TargetElementProperty;
        public static readonly DependencyProperty TooltipClosedCommandProperty;
    }
}
