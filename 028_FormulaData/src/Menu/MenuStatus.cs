namespace Formula.Data.Menu
{
    /// <summary>
    /// Collapse is 0, so a zeroed or unset value means hidden.
    /// </summary>
    public enum MenuStatus : int
    {
        Collapse,           // 보이지 않음
        Visible,            // 보임
        On,
    }
}
