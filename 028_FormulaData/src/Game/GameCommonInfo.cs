/*
 * Holds the settings that one game build shares, and implements IGameInfo so that GameInfo can
 * forward its properties here. The nine nested info objects are created in property initializers
 * and exposed get-only, so they are never null and change only through their own setters. GameInfo
 * writes IsInstalled, IsInitialized and IsEnable back through its setters, so those three flags
 * are the mutable state that GameInfo and GameGroupInfo both see.
 */
using Formula.Core.Types;
using Formula.Data.Models;
using Formula.Domain;
using Formula.Services.Log.Models;
using System;

namespace Formula.Data.Game
{
    public class GameCommonInfo : IGameInfo
    {
        public UpdateInfo UpdateInfo { get; } = new UpdateInfo();
        public MaintenanceInfo MaintenanceInfo { get; } = new MaintenanceInfo();
        public AgeRatingInfo AgeRatingInfo { get; } = new AgeRatingInfo();
        public TitleInfo TitleInfo { get; } = new TitleInfo();
        public LanguageInfo LanguageInfo { get; } = new LanguageInfo();
        public InstallInfo InstallInfo { get; } = new InstallInfo();
        public CloudInfo CloudInfo { get; } = new CloudInfo();
        public BillingInfo BillingInfo { get; } = new BillingInfo();
        public ClientInfo ClientInfo { get; } = new ClientInfo();
        /// <summary>
        /// Starts true. GameGroupInfo.GameInfos keeps only entries whose flag is true, so setting
        /// it false drops the build from that sequence and from the group's aggregate checks.
        /// </summary>
        public bool IsEnable { get; set; } = true;

        /// <summary>
        /// The identifier is set here and cannot change later. Every other scalar property keeps
        /// its type default until set, so arrays start null and MultiplayMaxCount starts at 0.
        /// </summary>
        public GameCommonInfo(string identifier)
        {
            Identifier = identifier;
        }
        public string Identifier { get; }
        public string ServiceAppId { get; set; }
        public string ChannelName { get; set; }
        public GameChannelType ChannelType { get; set; }
        public bool SupportsPurpleGameBar { get; set; }
        public bool SupportsPurpleOn { get; set; }
        public MyRoles[] TestRoles { get; set; }
        public bool CanManageMultiplayAccountsInBulk { get; set; }
        public int MultiplayMaxCount { get; set; }
        public int ExitingDelay { get; set; }
        public MyRoles[] ValidFilesRoles { get; set; }
        public string[] CharacterUris { get; set; }
        public bool UseBenchmark { get; set; }
        public bool ShowNewBenchmark { get; set; }
        public string AppId { get; set; }
        public string AppGroupCode { get; set; }
        public bool UseController { get; set; }
        public bool ShowNewGameBuild { get; set; }
        public WindowsVersion? MinimumRequiredWindowsVersion { get; set; }
        public AppsFlyerInfo AppsFlyerInfo { get; set; }
        public int[] BanCodes { get; set; }
        public string NotiGameImage { get; set; }
        public string MultiGameImage { get; set; }
        public bool IsInstalled { get; set; }
        public Type[] PolicyValidator { get; set; }
        public bool IsInitialized { get; set; }
        public bool EndOfService { get; set; }
        public bool IsRelease { get; set; }
        public bool UseSaveGameCharacterInfo { get; set; }
        public bool UseHDEvoMode { get; set; }
        public MyRoles[] AccessRoles { get; set; }
    }
}
