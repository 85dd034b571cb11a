/*
 * Manufacturer enum with a single member, PRIRAVIO, which is also its default.
 */
namespace Formula.Data.Game
{
    public enum ManufacturerType
    {
        PRIRAVIO,
    }
}
