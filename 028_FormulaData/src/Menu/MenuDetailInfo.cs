namespace Formula.Data.Menu
{
    /// <summary>
    /// Details of a menu item in menu.json; more than one item can refer to the same details.
    /// </summary>
    public class MenuDetailInfo
    {
    }
}
