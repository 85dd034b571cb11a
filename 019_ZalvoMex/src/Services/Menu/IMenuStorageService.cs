/*
 * Persists per-user menu state: each group's menus, the last seen store version, the last article
 * id per board alias, and whether each sub-group is expanded.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Formula.Data.Menu;
using ZalvoMex.Models;

namespace ZalvoMex.Services.Menu
{
    public interface IMenuStorageService
    {
        Task SaveUserMenuInfosAsync(MenuGroup menuGroup, IEnumerable<MenuStorageInfo> menus);

        Task<IEnumerable<MenuStorageInfo>> LoadUserMenuInfoAsync(MenuGroup menuGroup);

        /// <summary>
        /// One entry per menu group, all loaded together.
        /// </summary>
        Task<IDictionary<MenuGroup, IEnumerable<MenuStorageInfo>>> LoadUserMenuInfoAllAsync();

        Task SaveStoreVersionAsync(long storeVersion);

        Task<long> LoadStoreVersionAsync();

        Task SaveLastArticleIdAsync(string boardAlias, string articleId);

        Task<string> LoadLastArticleIdAsync(string boardAlias);

        Task SaveMenuSubGroupExpansionAsync(MenuSubGroup menuSubGroup, bool isExpand);

        Task<bool> LoadMenuSubGroupExpansionAsync(MenuSubGroup menuSubGroup);
    }
}
