/*
 * Code-behind for a window derived from BaseSecureForm. Its constructor only loads the XAML layout
 * through InitializeComponent and adds no other behavior.
 */
using System.Windows.Controls;
using System.Windows;
using Purple.ViewModels;
using Autofac;
using Formula.Services.Platform;
using Formula.Services.Log;
using MahApps.Metro.Controls;
using System.Web;

namespace Purple
{
    /// <summary>
    /// Interaction logic for frmBaseForm.xaml
    /// </summary>
    public partial class frmBaseForm : BaseSecureForm
    {
        public frmBaseForm()
        {
            InitializeComponent();
        }
    }
}
