namespace Formula.Data.Menu
{
    /// <summary>
    /// A sub-menu of a game's home page: its label id and address.
    /// </summary>
    public class HomeSubMenuInfo
    {
        public string LabelId { get; set; }

        public string Uri { get; set; }
    }
}
