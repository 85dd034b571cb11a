/*
 * Groups the optional parts of a PurpleTalk request: move, character and source info. Each part is
 * a separate object that may be left null, so readers must check before dereferencing it, as in
 * Parameter.Move?.Channel.
 */
using Newtonsoft.Json.Linq;
namespace ZalvoMex.Models.PurpleTalk
{
    public class PurpleTalkParameter
    {
        private MoveInfo _move;
        private CharacterInfo _character;
        private FromInfo _from;

        public MoveInfo Move
        {
            get
            {
                return this._move;
            }
            set
            {
                this._move = value;
            }
        }

        public CharacterInfo Character
        {
            get
            {
                return this._character;
            }
            set
            {
                this._character = value;
            }
        }

        public FromInfo From
        {
            get
            {
                return this._from;
            }
            set
            {
                this._from = value;
            }
        }
    }
}
