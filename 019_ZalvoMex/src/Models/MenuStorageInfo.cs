/*
 * A menu entry that is stored by its fields. Each entry may hold child entries of the same type,
 * which forms a tree of menus.
 */
using System.Collections.Generic;
using ReactiveUI;
using Formula.Data.Menu;
using Newtonsoft.Json;

namespace ZalvoMex.Models
{
    [JsonObject(MemberSerialization.Fields)]
    public class MenuStorageInfo
    {
        private string _menuId;
        private bool _isAutoClose;
        private IEnumerable<string> _menuLabelIds;
        private IEnumerable<string> _supportedPathList;
        private IEnumerable<MenuStorageInfo> _children;
    }
}
