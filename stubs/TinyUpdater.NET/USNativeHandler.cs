// Stand-in for TinyUpdater.NET (the maker's wrapper of the native update engine): the callback types
// the engine calls while it checks and downloads a game.
namespace TinyUpdater.NET
{
    public static class USNativeHandler
    {
        public delegate bool CheckLocalFileHandler(uint localVersion);
        public delegate void ClosedHandler();
        public delegate void CompletedLevelHandler(uint level);
        public delegate void DownloadByteHandler(uint bytes);
        public delegate void DownloadFileNameHandler(string fileName);
        public delegate void ErrorHandler(uint code, string msg);
        public delegate void FileCheckProgressHandler(ulong check, ulong total);
        public delegate void FinishedWithIPHandler(string ipListStr);
        public delegate void JobStateHandler(uint state);
        public delegate void LevelInfoHandler(uint fileCount, ulong downloadSize);
        public delegate void LogHandler(uint code, string msg);
        public delegate void PausedHandler();
        public delegate void ProgressHandler(ulong updated, ulong total, uint currentCount);
        public delegate void StoppedHandler();
        public delegate void UpdateInfoHandler(uint totalUpdateFileCount, ulong totalUpdateBytes);
        public delegate void UpdateModeHandler(uint mode);
        public delegate uint UpdateTargetHandler(uint globalVersion, uint forwardVersion);
    }
}
