/*
 * Benchmark availability and progress states, from not supported through updating and update
 * failure.
 */
namespace ZalvoMex.Services
{
    public enum BenchmarkServiceStatus
    {
        NotSupported,
        Deactivate,
        Available,
        Opening,
        PurpleVersionChecking,
        PurpleUpdating,
        ModuleUpdating,
        ModuleUpdateFailed,
    }
}
