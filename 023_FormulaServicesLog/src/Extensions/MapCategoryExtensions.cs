/*
 * Renders a MapCategory as its lowercase name, except Push, which uses a fixed short code.
 */
using Formula.Services.Log.Enums;

namespace Formula.Services.Log.Extensions
{
    public static class MapCategoryExtensions
    {
        private const string PushCategory = "__p";

        public static string ToCategoryString(this MapCategory mapCategory)
        {
            switch (mapCategory)
            {
                case MapCategory.Push:
                    return PushCategory;
                default:
                    // For example, InstallerDownload gives "installerdownload". Parameterless
                    // ToLower uses the current culture.
                    return mapCategory.ToString().ToLower();
            }
        }
    }
}
