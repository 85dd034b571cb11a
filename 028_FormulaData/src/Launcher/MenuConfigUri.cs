/*
 * Pairs a menu id with the location of that menu's content config.
 */
using Formula.Data.Models;

namespace Formula.Data.Launcher
{
    public class MenuConfigUri
    {
        public string Id { get; set; }

        public ContentConfigUri ConfigUri { get; set; }
    }
}
