namespace Formula.Domain
{
    /// <summary>
    /// Names of the launcher install's folders, as <c>ZalvoMex.Services.DalsaNexManager</c> lists them
    /// for its folder-delete step. The install's real folder names are not in the source, so the
    /// fields are left unset.
    /// </summary>
    public static class StringHelpers
    {
        public static readonly string Digits;
        public static readonly string ConfFilesFolder;
        public static readonly string ProgramDataFilesFolder;
        public static readonly string ResFilesFolder;
        public static readonly string ServiceFiles;
        public static readonly string UserFilesFolder;
        public static readonly string UxFilesFolder;
        public static readonly string ScreenShotFilesFolder;
    }
}
