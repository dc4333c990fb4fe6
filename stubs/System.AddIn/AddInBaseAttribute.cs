// Stand-in for System.AddIn.Pipeline.AddInBaseAttribute of the .NET Framework, which Mono lacks:
// a plain marker, so that Mono can load the add-in view that carries it.
namespace System.AddIn.Pipeline
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, AllowMultiple = false)]
    public sealed class AddInBaseAttribute : Attribute
    {
    }
}
