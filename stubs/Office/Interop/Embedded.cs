// Stand-in for the Office interop assemblies: the TypeIdentifier marks of the add-in's embedded
// declarations bind to these attributes, which no compiler reads as "embedded", so the types stay
// visible to the add-in, the host and the tests.
using System;

namespace Microsoft.Office.Interop.PowerPoint
{
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    internal sealed class TypeIdentifierAttribute : Attribute
    {
        public TypeIdentifierAttribute() { }
        public TypeIdentifierAttribute(string scope, string identifier) { }
    }
}

namespace Microsoft.Office.Core
{
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    internal sealed class TypeIdentifierAttribute : Attribute
    {
        public TypeIdentifierAttribute() { }
        public TypeIdentifierAttribute(string scope, string identifier) { }
    }
}
