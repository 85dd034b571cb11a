using MahApps.Metro.Controls;

namespace Purple
{
    /// <summary>
    /// Base of the Purple forms: a metro window.
    /// </summary>
    public class BaseSecureForm : MetroWindow
    {
    }
}
