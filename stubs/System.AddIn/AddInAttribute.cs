// Stand-in for System.AddIn.AddInAttribute of the .NET Framework, which Mono lacks: it lets Mono
// read the attribute that marks a plug-in. Only the members that the library uses.
namespace System.AddIn
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class AddInAttribute : Attribute
    {
        public AddInAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public string Version { get; set; }
    }
}
