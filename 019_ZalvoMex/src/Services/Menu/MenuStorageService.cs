/*
 * Keeps menu state in IFileStorageService under string keys, one key per value: "Menu_" plus the
 * group name for a group's menus, a fixed key for the store version, and prefixes followed by a
 * board alias or sub-group name. Every load passes a default factory, so a key never saved reads
 * as an empty list, 0, null or false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Formula.Data.Menu;
using Formula.Services.Log.Handlers;
using Formula.Storage;
using ZalvoMex.Models;

namespace ZalvoMex.Services.Menu
{
    public class MenuStorageService : IMenuStorageService
    {
        private const string StoreVersionKey = "Menu_StoreVersion";
        private const string LastArticleIdKey = "Menu_LastArticleId_";
        private const string MenuSubGroupExpansionKey = "Menu_SubGroupExpansion_";

        private readonly IFileStorageService _fileStorageService;
        private readonly ILogHandler _logHandler;

        public MenuStorageService(IFileStorageService fileStorageService, ILogHandler logHandler)
        {
            _fileStorageService = fileStorageService;
            _logHandler = logHandler;
        }

        public async Task SaveUserMenuInfosAsync(MenuGroup menuGroup, IEnumerable<MenuStorageInfo> menus)
        {
            // Materialised with ToList before saving, so a lazy sequence is enumerated once and
            // stored as a list.
            await _fileStorageService.AddOrUpdateObjectAsync(GetMenuKey(menuGroup), menus.ToList());
        }

        public async Task<IEnumerable<MenuStorageInfo>> LoadUserMenuInfoAsync(MenuGroup menuGroup)
        {
            // Read back as the List type saved above; a group never saved gets a new empty list.
            return await _fileStorageService.GetObjectOrDefaultValueAsync<List<MenuStorageInfo>>(GetMenuKey(menuGroup), () => new List<MenuStorageInfo>());
        }

        public async Task<IDictionary<MenuGroup, IEnumerable<MenuStorageInfo>>> LoadUserMenuInfoAllAsync()
        {
            var menuInfos = new Dictionary<MenuGroup, IEnumerable<MenuStorageInfo>>();
            // Each MenuGroup member is loaded in turn, awaited one by one, and gets an entry even
            // when nothing was saved for it.
            foreach (MenuGroup menuGroup in Enum.GetValues(typeof(MenuGroup)))
            {
                menuInfos[menuGroup] = await LoadUserMenuInfoAsync(menuGroup);
            }

            return menuInfos;
        }

        public async Task SaveStoreVersionAsync(long storeVersion)
        {
            await _fileStorageService.AddOrUpdateObjectAsync(StoreVersionKey, storeVersion);
        }

        public async Task<long> LoadStoreVersionAsync()
        {
            return await _fileStorageService.GetObjectOrDefaultValueAsync(StoreVersionKey, () => 0L);
        }

        public async Task SaveLastArticleIdAsync(string boardAlias, string articleId)
        {
            // The key is the prefix plus the alias, e.g. alias "notice" gives
            // "Menu_LastArticleId_notice"; a null alias gives the bare prefix.
            await _fileStorageService.AddOrUpdateObjectAsync(LastArticleIdKey + boardAlias, articleId);
        }

        public async Task<string> LoadLastArticleIdAsync(string boardAlias)
        {
            return await _fileStorageService.GetObjectOrDefaultValueAsync<string>(LastArticleIdKey + boardAlias, () => null);
        }

        public async Task SaveMenuSubGroupExpansionAsync(MenuSubGroup menuSubGroup, bool isExpand)
        {
            // Concatenation uses the enum member's name, so each sub-group has its own key.
            await _fileStorageService.AddOrUpdateObjectAsync(MenuSubGroupExpansionKey + menuSubGroup, isExpand);
        }

        public async Task<bool> LoadMenuSubGroupExpansionAsync(MenuSubGroup menuSubGroup)
        {
            return await _fileStorageService.GetObjectOrDefaultValueAsync(MenuSubGroupExpansionKey + menuSubGroup, () => false);
        }

        /// <summary>
        /// For example, MenuGroup.Main gives "Menu_Main".
        /// </summary>
        private static string GetMenuKey(MenuGroup menuGroup) => "Menu_" + menuGroup;
    }
}
