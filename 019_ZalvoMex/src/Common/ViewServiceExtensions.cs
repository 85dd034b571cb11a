using System.Windows;
using Splat;

namespace ZalvoMex.Common
{
    public static class ViewServiceExtensions
    {
        /// <summary>
        /// The service the program registered for <typeparamref name="T"/>, for a view that is not
        /// built by the container; null when none is registered.
        /// </summary>
        public static T GetService<T>(this FrameworkElement view) => Locator.Current.GetService<T>();
    }
}
