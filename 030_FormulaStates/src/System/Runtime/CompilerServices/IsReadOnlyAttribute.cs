namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Reserved for use  by compilers for tracking metadata.
    /// This class should not be used by developers in source code.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::Microsoft.CodeAnalysis.Embedded]
    internal sealed class IsReadOnlyAttribute : global::System.Attribute
    {
    }
}
