/*
 * Landing kinds, InWeb or Outlink; an unset value means InWeb.
 */
namespace Formula.Data.Menu
{
    public enum LandingType
    {
        InWeb,
        Outlink,
    }
}
