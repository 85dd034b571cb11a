/*
 * Holds one const alias. Consts are inlined, so changing it means recompiling every caller.
 */
namespace Formula.Services.Platform.Data.Contents
{
    public static class ServiceAlias
    {
        public const string Purple = "ngp";
    }
}
