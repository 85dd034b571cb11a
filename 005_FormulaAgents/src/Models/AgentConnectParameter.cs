/*
 * Set of connection inputs fixed through the constructor and read-only afterwards. No value is
 * validated, so null or empty strings pass through unchanged.
 */
namespace Formula.Agents.Models
{
    public class AgentConnectParameter
    {
        /// <summary>
        /// When userStoreType is omitted it becomes an empty string, not null. userFlowSessionId
        /// comes before it in the parameter list even though it is assigned after it.
        /// </summary>
        public AgentConnectParameter(string userId, string launcherVersion, bool showDevTools, string appDataPath, string userFlowSessionId, string userStoreType = "")
        {
            UserId = userId;
            LauncherVersion = launcherVersion;
            ShowDevTools = showDevTools;
            AppDataPath = appDataPath;
            UserStoreType = userStoreType;
            UserFlowSessionId = userFlowSessionId;
        }

        public string UserId { get; }
        
        public string LauncherVersion { get; }
        
        public bool ShowDevTools { get; }
        
        public string AppDataPath { get; }

        public string UserStoreType { get; }

        public string UserFlowSessionId { get; }
    }
}
