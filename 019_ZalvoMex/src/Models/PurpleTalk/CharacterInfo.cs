/*
 * Carries a character's class as a plain string, as one part of a PurpleTalkParameter.
 */
using Newtonsoft.Json.Linq;
namespace ZalvoMex.Models.PurpleTalk
{

    public class CharacterInfo
    {
        private string _class;

        public string Class
        {
            get
            {
                return this._class;
            }
            set
            {
                this._class = value;
            }
        }
    }
}
