/*
 * Holds the cloud-save switch and the special folder that holds the save files.
 */
using Formula.Data.Models;

namespace Formula.Data.Game
{
    public class CloudInfo
    {
        public bool UseCloudSave { get; set; }
        public SpecialFolderPath PackageGameSaveFolderPath { get; set; }
    }
}
