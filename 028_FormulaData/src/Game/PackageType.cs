/*
 * Package kinds VC2012 through VC2022, WebView2, DirectX and UEPrerequisites; default VC2012.
 */
namespace Formula.Data.Game
{
    public enum PackageType
    {
        VC2012,
        VC2013,
        VC2015,
        VC2017,
        VC2019,
        VC2022,
        WebView2,
        DirectX,
        UEPrerequisites,
    }
}
