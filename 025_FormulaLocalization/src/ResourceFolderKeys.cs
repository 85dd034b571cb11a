/*
 * Holds string constants naming resource folders; Skin and Sound are relative paths under Assets,
 * joined by forward slashes.
 */
namespace Formula.Localization
{
    public static class ResourceFolderKeys
    {
        public const string Config = "Config";
        public const string Terms = "Terms";
        public const string Skin = "Assets/Skin";
        public const string Sound = "Assets/Sounds";
    }
}
