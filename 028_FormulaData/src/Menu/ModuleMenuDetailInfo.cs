using Formula.Data.Modules;

namespace Formula.Data.Menu
{
    /// <summary>
    /// MenuDetailInfo class for menu.json of game launcher, to store menu details respectively.
    /// </summary>
    public class ModuleMenuDetailInfo : MenuDetailInfo
    {
        /// <summary>
        /// The public web content resource itself for the new loader.
        /// </summary>
        public ModulePods ModulePod { get; set; }
    }
}
