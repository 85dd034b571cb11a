/*
 * Static class declaring one dependency property, IsSupport.
 */
using System.Windows;

namespace ZalvoMex.AttachedProperties
{
    public static class ShowDevTools
    {
        public static readonly DependencyProperty IsSupportProperty;
    }
}
