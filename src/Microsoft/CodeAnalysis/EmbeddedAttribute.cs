/*
 * Declares an empty sealed attribute class with no members or behavior.
 */
namespace Microsoft.CodeAnalysis
{
    sealed class EmbeddedAttribute : global::System.Attribute
    {
    }
}
