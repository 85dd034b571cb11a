/*
 * Two link kinds; Out is the zero member and so the default value.
 */
namespace Formula.Data.Menu
{
    public enum LinkType
    {
        Out,
        In,
    }
}
