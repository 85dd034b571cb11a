/*
 * Ways a home menu link can open, stored as 0 or 1.
 */
namespace Formula.Services.Platform.Data.Contents
{
    public enum HomeMenuBrowserType
    {
        Default = 0,
        NewWindow = 1,
    }
}
