namespace Formula.Core.Types
{
    public enum FatalExceptionCode
    {
        ParseConfig,
    }
}
