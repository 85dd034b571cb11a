/*
 * A user's stored menu entries for one menu group, kept with the user id.
 */
using Formula.Data.Menu;
using System.Collections.Generic;

namespace ZalvoMex.Models
{
    public class UserMenuStorageInfo
    {
        private MenuGroup _menuGroup;
        private string _userId;
        private IEnumerable<MenuStorageInfo> _menuStorageInfos;
    }
}
