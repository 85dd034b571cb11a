/*
 * Defines an empty marker attribute that is excluded from code coverage and can be applied to
 * assemblies, types, constructors, methods, properties, fields, events and delegates.
 */
namespace Microsoft.CodeAnalysis
{
    /// <summary>
    /// IsReadOnlyAttribute carries this marker in its own declaration.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.AttributeUsage(
        global::System.AttributeTargets.Assembly
        | global::System.AttributeTargets.Class
        | global::System.AttributeTargets.Interface
        | global::System.AttributeTargets.Struct
        | global::System.AttributeTargets.Enum
        | global::System.AttributeTargets.Constructor
        | global::System.AttributeTargets.Method
        | global::System.AttributeTargets.Property
        | global::System.AttributeTargets.Field
        | global::System.AttributeTargets.Event
        | global::System.AttributeTargets.Delegate)]
    internal sealed class EmbeddedAttribute : global::System.Attribute
    {
    }
}
