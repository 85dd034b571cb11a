/*
 * Code-behind for a WPF window that loads its XAML layout in the constructor and exposes one
 * Campaign flag for callers to set and read.
 */
using System.Windows;
using Formula;
using Formula.Controller;
using Formula.Services.Platform;
using Formula.Services.Log;
using Purple.ViewModels;
using Microsoft.Win32;
using Formula.Storage;

namespace Purple
{
    /// <summary>
    /// Interaction logic for frmIntensiveModules.xaml
    /// </summary>
    public partial class frmIntensiveModules : Window
    {
        #region constructor            

        public frmIntensiveModules()
        {
            InitializeComponent();
        }

        #endregion

        #region members

        private bool _bCampaign;
        public bool Campaign
        {
            get { return _bCampaign; }
            // The setter only stores the value and raises no change notification, so anything that
            // must react to a new value has to read Campaign again.
            set
            {
                _bCampaign = value;
            }
        }

        #endregion
    }
}
