/*
 * A go-to request with type and target fields, plus a settable parameter that holds move,
 * character and source details.
 */
using ReactiveUI;

namespace ZalvoMex.Models.PurpleTalk
{
    public class PurpleTalkGoToInfo
    {
        private string _type;
        private string _target;
        private PurpleTalkParameter _parameter;
        public PurpleTalkParameter Parameter
        {
            get
            {
                return this._parameter;
            }
            set
            {
                this._parameter = value;
            }
        }
    }
}
