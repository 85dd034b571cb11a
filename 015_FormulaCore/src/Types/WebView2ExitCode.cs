namespace Formula.Core.Types
{
    /// <summary>
    /// WebView2 runtime installer exit codes; AlreadyInstalled is HRESULT 0x8004090D (a newer
    /// runtime is already installed).
    /// </summary>
    public enum WebView2ExitCode
    {
        Success = 0,
        AlreadyInstalled = -2147219187,
    }
}
