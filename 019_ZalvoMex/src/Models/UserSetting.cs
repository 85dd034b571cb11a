/*
 * A per-user setting holding a customized game order, an installed flag, and an id exposed
 * read-only as NPSN.
 */
using System.Collections.Generic;
using Formula.Data.Game;
using ZalvoMex.Models.Comparers;

namespace ZalvoMex.Models
{
    public class UserSetting : SettingObject
    {
        private IEnumerable<GamePods> _customizedGameOrder;
        private bool _isInstalled;
        private string _npsn;

        public string NPSN
        {
            get
            {
                return this._npsn;
            }
        }
    }
}
