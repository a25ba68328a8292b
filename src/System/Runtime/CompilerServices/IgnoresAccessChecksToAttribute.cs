/*
 * Assembly-level attribute that names an assembly whose non-public members are accessed. Multiple
 * uses are allowed, and the constructor does not store its argument.
 */
namespace System.Runtime.CompilerServices
{
    [global::System.AttributeUsage(global::System.AttributeTargets.Assembly, AllowMultiple = true)]
    internal sealed class IgnoresAccessChecksToAttribute : global::System.Attribute
    {
        public IgnoresAccessChecksToAttribute(string assemblyName) { }
    }
}
