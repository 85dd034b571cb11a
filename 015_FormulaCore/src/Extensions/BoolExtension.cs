namespace Formula.Core.Extensions
{
    /// <summary>
    /// Extension class for <see cref="System.Boolean"/>
    /// </summary>
    public static class BoolExtension
    {
        /// <summary>
        /// true gives 1 and false gives 0.
        /// </summary>
        public static int ToInt(this bool boolData)
        {
            return boolData ? 1 : 0;
        }
    }
}
