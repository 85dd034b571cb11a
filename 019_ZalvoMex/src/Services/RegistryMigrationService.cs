/*
 * A static class holding four registry root paths under SOFTWARE, each a subkey name that ends
 * with a backslash.
 */
using Microsoft.Win32;


using Formula.Services.Log.Handlers;

namespace ZalvoMex.Services
{
    public static class RegistryMigrationService
    {
        private const string NCTRegistryRoot = @"SOFTWARE\CyreNor\";

        private const string NCJRegistryRoot = @"SOFTWARE\SyleLin\";

        private const string NCWRegistryRoot = @"SOFTWARE\RalvaVia\";

        private const string GlobalRegistryRoot = @"SOFTWARE\welvelio\";
    }
}
