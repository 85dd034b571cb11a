namespace Formula.Domain
{
    /// <summary>
    /// Kind of account a user signed in with. A credential code without a member maps to None.
    /// </summary>
    public enum AccountType
    {
        None,
    }
}
