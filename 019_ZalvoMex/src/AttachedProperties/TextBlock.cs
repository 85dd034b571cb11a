/*
 * Holds one IsTrim dependency property; in this namespace, TextBlock names this class, not WPF's.
 */
using System.Windows;

namespace ZalvoMex.AttachedProperties
{
    public static class TextBlock
    {
        public static readonly DependencyProperty IsTrimProperty;
    }
}
