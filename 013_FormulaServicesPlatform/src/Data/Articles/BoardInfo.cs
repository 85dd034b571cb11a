/*
 * Board model that points back to its RootBoard and carries its own alias.
 */
namespace Formula.Services.Platform.Data.Articles
{
    public class BoardInfo
    {
        public RootBoard RootBoard { get; set; }

        public string BoardAlias { get; set; }
    }
}
