/*
 * Builds payloads for module events: a failed launch, the start of a module run, a talk launch and
 * a stopped module update. Each static factory sets the key and at most three private-set
 * properties; the rest stay null or false.
 */
using Formula.Services.Log.Models.Logis.Params;

namespace Formula.Services.Log.Models.Logis.Payloads
{
    public class ModulePayload : PayloadBase<ModuleParams>
    {
        public ModulePayload(LogisLogKeys key) : base(key) { }

        public ModulePayload(LogisLogKeys key, ref ModuleParams param) : base(key, ref param) { }

        public string PurpleBoxParameter { get; private set; }
        public string GameId { get; private set; }
        public bool IsForce { get; private set; }
        public string ModuleExecuteOption { get; private set; }

        public static ModulePayload PurpleBoxExecuteFailed(string purpleBoxParameter) =>
            new ModulePayload(LogisLogKeys.PurpleBoxExecuteFailed) { PurpleBoxParameter = purpleBoxParameter };

        /// <summary>
        /// Takes moduleExecuteOption before isForce; both are stored as given, alongside gameId.
        /// </summary>
        public static ModulePayload RunModuleStarted(string gameId, string moduleExecuteOption, bool isForce) =>
            new ModulePayload(LogisLogKeys.RunModuleStarted) { GameId = gameId, IsForce = isForce, ModuleExecuteOption = moduleExecuteOption };

        public static ModulePayload RunPurpleTalk() =>
            new ModulePayload(LogisLogKeys.RunPurpleTalk);

        public static ModulePayload UpdateModuleStopped(string gameId) =>
            new ModulePayload(LogisLogKeys.UpdateModuleStopped) { GameId = gameId };
    }
}
